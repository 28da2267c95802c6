/*
 * Carries policy-level details for a creation request: intermediary and channel codes, signature
 * and quote dates, payment flags, reference codes and a plan component. It also holds a Policies
 * list of Policy entries, each with its own plan code and sum insured, next to the single
 * PolicyproductComponents plan, and nothing here reconciles the two. That list is null rather than
 * empty until assigned. Every scalar is a string, so yes/no flags and dates are free text.
 */
using System;
using System.Collections.Generic;

namespace BrasaVik
{
    public class PolicyCreationRequest
    {
        public String intermediaryCode { get; set; }
        public String intermediaryBranchCode { get; set; }
        public String AutoRenewal { get; set; }
        public String agentSignatureDate { get; set; }
        public String Customer_Signature_Date { get; set; }
        public String businessSourceChannel { get; set; }
        public String AssignPolicy { get; set; }
        public String AssigneeName { get; set; }
        public String leadID { get; set; }
        public String Source_Name { get; set; }
        public String SPID { get; set; }
        public String TCN { get; set; }
        public String CRTNO { get; set; }
        public String RefCode1 { get; set; }
        public String RefCode2 { get; set; }
        public String Employee_Number { get; set; }
        public String enumIsEmployeeDiscount { get; set; }
        public String QuoteDate { get; set; }
        /// <summary>
        /// IsPayment and PaymentMode are separate strings, so nothing ties a mode to the payment
        /// flag.
        /// </summary>
        public String IsPayment { get; set; }
        public String PaymentMode { get; set; }
        public String PortalCertificateNumber { get; set; }
        public String TeleOpd { get; set; }
        public String CrossSaleReferenceNumber { get; set; }
        /// <summary>
        /// Holds the plan, sum insured and scheme for the request as a whole, and stays null until
        /// set.
        /// </summary>
        public PolicyproductComponents PolicyproductComponents { get; set; }
        public String RefCode6 { get; set; }
        public String Department { get; set; }
        public String StaffCode { get; set; }
        public string TELVIMEX_Quote_ID { get; set; }
        public string Deal_ID { get; set; }
        public string Tokenized_Customer_Id { get; set; }
        public string App_Id { get; set; }
        public string Policy_Tanure { get; set; }
        public string Parent_Policy_Number { get; set; }
        public string BusinessType { get; set; }
        //policies
        public List<Policy> Policies { get; set; }
    }

    public class PolicyproductComponents
    {
        public String PlanCode { get; set; }
        public String SumInsured { get; set; }
        public String SchemeCode { get; set; }
    }
}
