/*
 * Defines plain property-bag types for a policy exchange. TELVIMEX_GHI groups the request sections
 * (client, policy, members, receipt, combi) and TELVIMEXRes groups the reply sections (error,
 * policy details, premium, receipt). Every scalar field is a string, so dates, amounts, codes and
 * flags travel as text, and any parsing or format rules lie with the code that fills or reads
 * these objects. The types hold no logic and only take on meaning when a serializer maps them to
 * and from text. With a name-based serializer, each property name, with its exact casing and
 * spelling, is the key on the wire, so renaming one changes the format.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    /// <summary>
    /// ErrorNumber is a string, so callers cannot assume it parses as a number.
    /// </summary>
    public class ErrorObj1
    {
        public string ErrorNumber { get; set; }
        public string ErrorMessage { get; set; }
    }
    public class PolicyDtls
    {
        public string QuotationNumber { get; set; }
        public string CertificateNumber { get; set; }
        public string ClientID { get; set; }
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string LineOfBusiness { get; set; }
        public string startDate { get; set; }
        public string EndDate { get; set; }
        public string ProposalNumber { get; set; }
        public string PolicyStatus { get; set; }
        public string Tenure { get; set; }
        public string CrossSaleReferenceNumber { get; set; }
    }
    public class ReceiptObj
    {
        public string ReceiptNumber { get; set; }
        public string ReceiptAmount { get; set; }
    }
    /// <summary>
    /// Top-level reply; any section can be null when the reply leaves it out, so check each one
    /// before use.
    /// </summary>
    public class TELVIMEXRes
    {
        public ErrorObj1 errorObj { get; set; }
        public PolicyDtls policyDtls { get; set; }
        /// <summary>
        /// premium is typed object, so its shape is left to the deserializer and has to be
        /// inspected or cast at runtime.
        /// </summary>
        public object premium { get; set; }
        public ReceiptObj receiptObj { get; set; }

    }
    /// <summary>
    /// Top-level request with five sections; how a null section is emitted depends on the
    /// serializer's settings.
    /// </summary>
    public class TELVIMEX_GHI
    {
        public ClientCreation ClientCreation { get; set; }
        public PolicyCreationRequest1 PolicyCreationRequest { get; set; }
        public MemObj1 MemObj { get; set; }
        public ReceiptCreation1 ReceiptCreation { get; set; }
        public CombiCreation CombiCreation { get; set; }
    }
    public class MemObj1
    {
        /// <summary>
        /// A list, so one request can carry several insured people, each with its own covers and
        /// details.
        /// </summary>
        public List<Member1> Member { get; set; }
    }
    public class Member1
    {
        public string MemberNo { get; set; }
        public string Salutation { get; set; }
        public string First_Name { get; set; }
        public string Middle_Name { get; set; }
        public string Last_Name { get; set; }
        public string Gender { get; set; }
        public string DateOfBirth { get; set; }
        public string Relation_Code { get; set; }
        public string Marital_Status { get; set; }
        /// <summary>
        /// The lower-case names here sit beside underscore and PascalCase names; under name-based
        /// serialization each spelling is itself the key, so keep it as it stands.
        /// </summary>
        public string height { get; set; }
        public string weight { get; set; }
        public string occupation { get; set; }
        public string SumInsured { get; set; }
        public string PrimaryMember { get; set; }
        public MemberproductComponents MemberproductComponents { get; set; }
        public MemberPED MemberPED { get; set; }
        /// <summary>
        /// Each entry pairs a cover name with its sum insured, both as text.
        /// </summary>
        public List<CoversDetails1> CoversDetails { get; set; }
        /// <summary>
        /// These medical-history fields are free strings on each member; this type fixes no date
        /// format for dateOfDiagnosis or lastDateConsultation.
        /// </summary>
        public string exactDiagnosis { get; set; }
        public string dateOfDiagnosis { get; set; }
        public string lastDateConsultation { get; set; }
        public string detailsOfTreatmentGiven { get; set; }
        public string doctorName { get; set; }
        public string hospitalName { get; set; }
        /// <summary>
        /// The property name is the serialized key, so it must match the counterpart exactly.
        /// </summary>
        public string phoneNumberHosital { get; set; }

        /// <summary>
        /// Nominee details sit on each member rather than once per policy, so two members in one
        /// request can name different nominees.
        /// </summary>
        public string Nominee_First_Name { get; set; }
        public string Nominee_Last_Name { get; set; }
        public string Nominee_Contact_Number { get; set; }
        public string Nominee_Home_Address { get; set; }
        public string Nominee_Relationship_Code { get; set; }
    }
    public class CoversDetails1
    {
        public string CoverName { get; set; }
        public string CoverSI { get; set; }
    }
    /// <summary>
    /// Policy section of the request; dates such as QuoteDate, flags such as AutoRenewal and
    /// IsPayment, and all codes are strings, so their formats are an agreement between sender and
    /// receiver, not something this type enforces.
    /// </summary>
    public class PolicyCreationRequest1
    {
        public string Quotation_Number { get; set; }
        public string MasterPolicyNumber { get; set; }
        public string GroupID { get; set; }
        public string Product_Code { get; set; }
        public string intermediaryCode { get; set; }
        public string intermediaryBranchCode { get; set; }
        public string AutoRenewal { get; set; }
        public string agentSignatureDate { get; set; }
        public string Customer_Signature_Date { get; set; }
        public string businessSourceChannel { get; set; }
        public string AssignPolicy { get; set; }
        public string AssigneeName { get; set; }
        public string leadID { get; set; }
        public string Source_Name { get; set; }
        public string SPID { get; set; }
        public string TCN { get; set; }
        public string CRTNO { get; set; }
        public string RefCode1 { get; set; }
        public string RefCode2 { get; set; }
        public string Employee_Number { get; set; }
        public string enumIsEmployeeDiscount { get; set; }
        public string QuoteDate { get; set; }
        public string IsPayment { get; set; }
        public string PaymentMode { get; set; }
        public string PortalCertificateNumber { get; set; }
        public string TeleOpd { get; set; }
        public string CrossSaleReferenceNumber { get; set; }
        /// <summary>
        /// The one nested object in this section; every other property is a string.
        /// </summary>
        public PolicyproductComponents PolicyproductComponents { get; set; }
        public string RefCode6 { get; set; }
        public string Department { get; set; }
        public string StaffCode { get; set; }
        public string TELVIMEX_Quote_ID { get; set; }
        public string Deal_ID { get; set; }
        public string Tokenized_Customer_Id { get; set; }
        public string App_Id { get; set; }
        public string Policy_Tanure { get; set; }
        public string Parent_Policy_Number { get; set; }
        public string BusinessType { get; set; }
        public string Plan_Code { get; set; }
    }

    /// <summary>
    /// Payment collection details for the receipt; no field here is validated or converted.
    /// </summary>
    public class ReceiptCreation1
    {
        public string officeLocation { get; set; }
        public string modeOfEntry { get; set; }
        public string cdAcNo { get; set; }
        public string bgAcNo { get; set; }
        public string expiryDate { get; set; }
        public string payerType { get; set; }
        public string payerCode { get; set; }
        public string paymentBy { get; set; }
        public string paymentByName { get; set; }
        public string paymentByRelationship { get; set; }
        /// <summary>
        /// The amount is text, so a value such as "1500.00" passes through exactly as written, with
        /// no rounding or numeric check here.
        /// </summary>
        public string collectionAmount { get; set; }
        public string collectionRcvdDate { get; set; }
        public string collectionMode { get; set; }
        public string remarks { get; set; }
        public string instrumentNumber { get; set; }
        public string instrumentDate { get; set; }
        public string bankName { get; set; }
        public string branchName { get; set; }
        public string bankLocation { get; set; }
        public string micrNo { get; set; }
        public string chequeType { get; set; }
        public string ifscCode { get; set; }
        public string PaymentGatewayName { get; set; }
        public string TerminalID { get; set; }
        public string CardNo { get; set; }
    }
}
