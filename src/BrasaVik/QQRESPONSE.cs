/*
 * Models a quick quote reply: a list of errors, per-product premium lines and one total premium.
 * Premium amounts, GST and tenure are strings, so the totals are not computed here or checked
 * against the lines.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    public class QQRESPONSE
    {
        public List<ErrorObj> errorObj { get; set; }
        public List<PolicyDtl> policyDtls { get; set; }
        /// <summary>
        /// Holds the totals across all products, separate from the per-product figures in
        /// policyDtls.
        /// </summary>
        public Premium1 premium { get; set; }
    }


    public class ErrorObj
    {
        public string ErrorNumber { get; set; }
        public string ErrorMessage { get; set; }
    }


    public class PolicyDtl
    {
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string Tenure { get; set; }
        public string BasePremium { get; set; }
        public string NetPremium { get; set; }
        public string GST { get; set; }
        public string GrossPremium { get; set; }

      
    }

    public class Premium1
    {
        public string BasePremium { get; set; }
        public string NetPremium { get; set; }
        public string TotalGST { get; set; }
        public string TotalGrossPremium { get; set; }
    }

   
}
