/*
 * Holds one client's details as a flat set of string properties: identity, contact numbers, a home
 * and a mailing address, bank and tax details and proof fields. No value is parsed or checked
 * here, so dates, pin codes, amounts and yes/no flags keep whatever text the caller sets, and any
 * unset property stays null. MultiGHIReq and MultiGHIReq1 each carry one instance alongside the
 * policy, member and receipt parts.
 */
using System;

namespace BrasaVik
{
    public class ClientCreation
    {
        public String  Member_Customer_ID  { get; set; }
        public String salutation { get; set; }
        public String firstName { get; set; }
        public String middleName { get; set; }
        public String lastName { get; set; }
        /// <summary>
        /// Date of birth is plain text with no imposed format, so whoever sets it and whoever reads
        /// it must agree on one.
        /// </summary>
        public String dateofBirth { get; set; }
        public String gender { get; set; }
        public String educationalQualification { get; set; }
        public String pinCode { get; set; }
        public String uidNo { get; set; }
        public String maritalStatus { get; set; }
        public String nationality { get; set; }
        public String occupation { get; set; }
        public String primaryEmailID { get; set; }
        public String contactMobileNo { get; set; }
        public String stdLandlineNo { get; set; }
        public String panNo { get; set; }
        public String passportNumber { get; set; }
        public String contactPerson { get; set; }
        /// <summary>
        /// Income is text, so no numeric range or currency is enforced.
        /// </summary>
        public String annualIncome { get; set; }
        public String remarks { get; set; }
        /// <summary>
        /// startDate and endDate are separate strings, and nothing here checks that one comes
        /// before the other.
        /// </summary>
        public String startDate { get; set; }
        public String endDate { get; set; }
        public String IdProof { get; set; }
        public String residenceProof { get; set; }
        public String ageProof { get; set; }
        public String others { get; set; }
        /// <summary>
        /// The home address block starts here. The mailing block below has the same fields plus a
        /// second landline number.
        /// </summary>
        public String homeAddressLine1 { get; set; }
        public String homeAddressLine2 { get; set; }
        public String homeAddressLine3 { get; set; }
        public String homePinCode { get; set; }
        public String homeArea { get; set; }
        public String homeContactMobileNo { get; set; }
        public String homeContactMobileNo2 { get; set; }
        public String homeSTDLandlineNo { get; set; }
        public String homeFaxNo { get; set; }
        /// <summary>
        /// This flag is a string rather than a bool. The class copies nothing, so the mailing lines
        /// are not filled from the home lines when it is set.
        /// </summary>
        public String sameAsHomeAddress { get; set; }
        public  String mailingAddressLine1 { get; set; }
        public String mailingAddressLine2 { get; set; }
        public String mailingAddressLine3 { get; set; }
        public String mailingPinCode { get; set; }
        public String mailingArea { get; set; }
        public String mailingContactMobileNo { get; set; }
        public String mailingContactMobileNo2 { get; set; }
        public String mailingSTDLandlineNo { get; set; }
        public String mailingSTDLandlineNo2 { get; set; }
        public String mailingFaxNo { get; set; }
        public String bankAccountType { get; set; }
        public String bankAccountNo { get; set; }
        public String ifscCode { get; set; }
        public String GSTIN { get; set; }
        public String GSTRegistrationStatus { get; set; }
        public String IsEIAavailable { get; set; }
        public String ApplyEIA { get; set; }
        public String EIAAccountNo { get; set; }
        public String EIAWith { get; set; }
        public String AccountType { get; set; }
        public String AddressProof { get; set; }
        public String DOBProof { get; set; }
        public String IdentityProof { get; set; }
        public String CKYC_Reference_Number { get; set; }
        public String UIDAcknowledgementNo { get; set; }
    }
}
