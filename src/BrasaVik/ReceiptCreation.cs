/*
 * Records one payment collected toward a request: who paid, how much, when and by what mode, plus
 * instrument, bank and gateway details. All values are strings, so the amount and dates are not
 * parsed or range-checked. MultiGHIReq takes one receipt and MultiGHIReq1 takes a list of them.
 */
using System;

namespace BrasaVik
{
    public class ReceiptCreation
    {
        public String officeLocation { get; set; }
        public String modeOfEntry { get; set; }
        public String cdAcNo { get; set; }
        public String bgAcNo { get; set; }
        public String expiryDate { get; set; }
        public String payerType { get; set; }
        public String payerCode { get; set; }
        public String paymentBy { get; set; }
        public String paymentByName { get; set; }
        public String paymentByRelationship { get; set; }
        public String collectionAmount { get; set; }
        public String collectionRcvdDate { get; set; }
        public String collectionMode { get; set; }
        public String remarks { get; set; }
        /// <summary>
        /// These instrument and bank fields sit alongside whichever collection mode is set. Nothing
        /// here requires them for any mode.
        /// </summary>
        public String instrumentNumber { get; set; }
        public String instrumentDate { get; set; }
        public String bankName { get; set; }
        public String branchName { get; set; }
        public String bankLocation { get; set; }
        public String micrNo { get; set; }
        public String chequeType { get; set; }
        public String ifscCode { get; set; }

        public String PaymentGatewayName { get; set; }
        public String TerminalID { get; set; }
        public string CardNo { get; set; }
    }
}
