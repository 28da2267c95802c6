using System;

namespace BrasaVik
{
    public class Policy
    {
        public String MasterPolicyNumber { get; set; }
        public String GroupID { get; set; }
        public String Product_Code { get; set; }
        public String Plan_Code { get; set; }
        public String Quotation_Number { get; set; }
    }
}
