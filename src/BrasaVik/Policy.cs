/*
 * Describes each policy listed under PolicyCreationRequest.Policies, naming its master policy
 * number and group. It also holds codes, sum insured, tenure and member count, all as strings.
 */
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
        public String PlanCode { get; set; }
        public String SumInsured { get; set; }
        public String policyNo { get; set; }
        public String Policy_Tenure { get; set; }
        public String MemberCount { get; set; }
    }
}
