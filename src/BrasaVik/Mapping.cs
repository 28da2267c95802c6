/*
 * Turns one combined insurance request into two or three separate outbound request objects, and
 * copies a quote response back into result objects. Policies[0] feeds the first target and
 * Policies[1] feeds the second. Receipt, member and policy-creation objects are rebuilt field by
 * field. Collection amounts are chosen by comparing master policy numbers against fixed pairs. The
 * caller passes the targets by ref and they are filled in place, so every method needs at least
 * two entries in Policies. map1TELVIMEX also reads rates from a SQL Server table to work out
 * premiums. map, map1 and map1TELVIMEX rethrow exceptions, while mapQQ and MapRes catch them and
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BrasaVik
{
    /// <summary>
    /// Declares no fields, so one instance holds no state between calls and can be reused. Every
    /// result leaves either through the ref parameters or through the bool return value.
    /// </summary>
    public class Mapping
    {
        /// <summary>
        /// Splits one request into two requests, one per policy. Policies[0] goes to telviMex_GHI1
        /// and Policies[1] goes to telviMex_GHI2. Each request gets its own receipt copy, with the
        /// instrument number suffixed _1 or _2, and its own copy of each member. Some known pairs
        /// of master policy numbers replace the collection amounts with fixed values. Returns true
        /// on success. On failure the exception reaches the caller, and the targets may already
        /// hold some of the new values, because the ref targets are written step by step.
        /// </summary>
        public bool map(MultiGHIReq multiGHIReq, ref TELVIMEX_GHI telviMex_GHI1, ref TELVIMEX_GHI telviMex_GHI2)
        {
            // The catch below only rethrows, so errors reach the caller unchanged. Examples are a
            // null ReceiptCreation, a null member list, or a Policies collection with fewer than
            // two entries.
            try
            {
                // Every container is created fresh on each call, so nothing built here is shared
                // with the objects handed out by an earlier call.
                PolicyCreationRequest1 policyCreationRequest1 = new PolicyCreationRequest1();
                PolicyCreationRequest1 policyCreationRequest2 = new PolicyCreationRequest1();
                ReceiptCreation1 receiptCreation1 = new ReceiptCreation1();
                ReceiptCreation1 receiptCreation2 = new ReceiptCreation1();
                MemObj1 memObj1 = new MemObj1();
                MemObj1 memObj2 = new MemObj1();

                // gmlist collects member copies for the first request and hlist for the second.
                // Both lists fill in the order of the incoming member list.
                List<Member1> gmlist = new List<Member1>();
                List<Member1> hlist = new List<Member1>();

                // Keeps the incoming instrument number so both receipts can be given a suffixed
                // form of it after their other fields are copied.
                string a = string.Empty;

                //clientcreation map
                telviMex_GHI1.ClientCreation = multiGHIReq.ClientCreation;
                // Both requests take their client data from the same incoming ClientCreation. No
                // per-request client mapping is done.
                telviMex_GHI2.ClientCreation = multiGHIReq.ClientCreation;


                //receiptcreation map
                a = multiGHIReq.ReceiptCreation.instrumentNumber;
                // Every field of the single incoming receipt goes into receiptCreation1. The same
                // source fills receiptCreation2 below, so the two receipts start out identical.
                // Only the instrument number and, for known policy pairs, the amount are changed
                // afterwards.
                receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation.officeLocation;
                receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation.modeOfEntry;
                receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation.cdAcNo;
                receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation.bgAcNo;
                receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation.expiryDate;
                receiptCreation1.payerType = multiGHIReq.ReceiptCreation.payerType;
                receiptCreation1.payerCode = multiGHIReq.ReceiptCreation.payerCode;
                receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation.paymentBy;
                receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation.paymentByName;
                // This copied amount is kept unless one of the fixed policy-pair checks below
                // replaces it.
                receiptCreation1.collectionAmount = multiGHIReq.ReceiptCreation.collectionAmount;
                receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation.collectionRcvdDate;
                receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation.collectionMode;
                receiptCreation1.remarks = multiGHIReq.ReceiptCreation.remarks;
                // Overwritten further down by the suffixed value, so this copy only lasts until
                // the suffix step runs.
                receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation.instrumentNumber;
                receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation.instrumentDate;
                receiptCreation1.bankName = multiGHIReq.ReceiptCreation.bankName;
                receiptCreation1.branchName = multiGHIReq.ReceiptCreation.branchName;
                receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation.bankLocation;
                receiptCreation1.micrNo = multiGHIReq.ReceiptCreation.micrNo;
                receiptCreation1.chequeType = multiGHIReq.ReceiptCreation.chequeType;
                receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation.ifscCode;
                receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation.PaymentGatewayName;
                receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation.TerminalID;
                receiptCreation1.CardNo = multiGHIReq.ReceiptCreation.CardNo;
                receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation.paymentByRelationship;

                // A second, separate receipt object, so its amount and instrument number can
                // differ from the first one's.
                receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation.officeLocation;
                receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation.modeOfEntry;
                receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation.cdAcNo;
                receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation.bgAcNo;
                receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation.expiryDate;
                receiptCreation2.payerType = multiGHIReq.ReceiptCreation.payerType;
                receiptCreation2.payerCode = multiGHIReq.ReceiptCreation.payerCode;
                receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation.paymentBy;
                receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation.paymentByName;
                // Starts equal to the first receipt's amount. The policy-pair checks below can
                // then give the two receipts different fixed amounts.
                receiptCreation2.collectionAmount = multiGHIReq.ReceiptCreation.collectionAmount;
                receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation.collectionRcvdDate;
                receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation.collectionMode;
                receiptCreation2.remarks = multiGHIReq.ReceiptCreation.remarks;
                receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation.instrumentNumber;
                receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation.instrumentDate;
                receiptCreation2.bankName = multiGHIReq.ReceiptCreation.bankName;
                receiptCreation2.branchName = multiGHIReq.ReceiptCreation.branchName;
                receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation.bankLocation;
                receiptCreation2.micrNo = multiGHIReq.ReceiptCreation.micrNo;
                receiptCreation2.chequeType = multiGHIReq.ReceiptCreation.chequeType;
                receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation.ifscCode;
                receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation.PaymentGatewayName;
                receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation.TerminalID;
                receiptCreation2.CardNo = multiGHIReq.ReceiptCreation.CardNo;
                receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation.paymentByRelationship;

                //add +1 and +2 in instrumentNo
                receiptCreation1.instrumentNumber = a + "_1";
                // The suffixes tell the two receipts apart. An instrument number of 12345 becomes
                // 12345_1 on the first request and 12345_2 on the second. A null incoming number
                // gives just _1 and _2, because concatenating null with a string yields the
                // string.
                receiptCreation2.instrumentNumber = a + "_2";

                // Fixed amount overrides for known pairs of master policy numbers. Each pair is
                // tested in both orders, and the amount follows the policy, not its position. When
                // the 3-74 number is Policies[0], receipt 1 gets 157. When the same number is
                // Policies[1], receipt 2 gets 157. Pairs not listed keep the copied incoming
                // amount on both receipts.
                if(multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber== "3-74-24-0000018-000"&& multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber== "3-62-24-0001593-000")
                {
                    receiptCreation1.collectionAmount = "157";
                    receiptCreation2.collectionAmount = "118";
                }
                // The same pair with positions swapped. The 3-62 number now sits at Policies[0],
                // so 118 goes to receipt 1 and 157 to receipt 2.
                if (multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-74-24-0000018-000" && multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-62-24-0001593-000")
                {
                    receiptCreation1.collectionAmount = "118";
                    receiptCreation2.collectionAmount = "157";
                }
                // These are independent ifs, so every test runs. At most one can match, because
                // each test demands specific numbers at both positions. Here the 3-74 side gets
                // 157 and the 3-62 side gets 143.
                if (multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-74-24-0000059-000" && multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-62-24-0000106-000")
                {
                    receiptCreation1.collectionAmount = "157";
                    receiptCreation2.collectionAmount = "143";
                }
                // Swapped form of the previous pair: receipt 1 gets 143 because Policies[0] holds
                // the 3-62 number.
                if (multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-74-24-0000059-000" && multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-62-24-0000106-000")
                {
                    receiptCreation1.collectionAmount = "143";
                    receiptCreation2.collectionAmount = "157";
                }

                // A third pair, following the same rule: 157 goes with the 3-74 number and 143
                // with the 3-62 number, whichever position each one holds.
                if (multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-74-25-0000112-000" && multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-62-25-0002132-000")
                {
                    receiptCreation1.collectionAmount = "157";
                    receiptCreation2.collectionAmount = "143";
                }
                if (multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-74-25-0000112-000" && multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-62-25-0002132-000")
                {
                    receiptCreation1.collectionAmount = "143";
                    receiptCreation2.collectionAmount = "157";
                }
                // The receipts are attached only after all overrides, so the targets never see an
                // amount that is later replaced.
                telviMex_GHI1.ReceiptCreation = receiptCreation1;
                telviMex_GHI2.ReceiptCreation = receiptCreation2;

                //memberobj map

                foreach (Member m in multiGHIReq.MemObj.Member)
                {
                    // Two fresh copies per incoming member. If the incoming Member collection is
                    // null, the foreach throws a NullReferenceException, and the catch passes it
                    // on.
                    Member1 g = new Member1();
                    Member1 h = new Member1();

                    // Scalar member fields are copied one by one into g, and the same list is
                    // repeated for h. A field added to Member1 has to be added to both blocks to
                    // reach both requests.
                    g.MemberNo = m.MemberNo;
                    g.Salutation = m.Salutation;
                    g.First_Name = m.First_Name;
                    g.Middle_Name = m.Middle_Name;
                    g.Last_Name = m.Last_Name;
                    g.Gender = m.Gender;
                    g.DateOfBirth = m.DateOfBirth;
                    g.Relation_Code = m.Relation_Code;
                    g.Marital_Status = m.Marital_Status;
                    g.height = m.height;
                    g.weight = m.weight;
                    g.occupation = m.occupation;
                    g.SumInsured = m.SumInsured;
                    g.PrimaryMember = m.PrimaryMember;
                    g.exactDiagnosis = m.exactDiagnosis;
                    g.dateOfDiagnosis = m.dateOfDiagnosis;
                    g.lastDateConsultation = m.lastDateConsultation;
                    g.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    g.doctorName = m.doctorName;
                    g.hospitalName = m.hospitalName;
                    g.phoneNumberHosital = m.phoneNumberHosital;
                    g.Nominee_First_Name = m.Nominee_First_Name;
                    g.Nominee_Last_Name = m.Nominee_Last_Name;
                    g.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    g.Nominee_Home_Address = m.Nominee_Home_Address;
                    g.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    // The copy for the second request. It gets exactly the same field values as g,
                    // so the member data in both requests match.
                    h.MemberNo = m.MemberNo;
                    h.Salutation = m.Salutation;
                    h.First_Name = m.First_Name;
                    h.Middle_Name = m.Middle_Name;
                    h.Last_Name = m.Last_Name;
                    h.Gender = m.Gender;
                    h.DateOfBirth = m.DateOfBirth;
                    h.Relation_Code = m.Relation_Code;
                    h.Marital_Status = m.Marital_Status;
                    h.height = m.height;
                    h.weight = m.weight;
                    h.occupation = m.occupation;
                    h.SumInsured = m.SumInsured;
                    h.PrimaryMember = m.PrimaryMember;
                    h.exactDiagnosis = m.exactDiagnosis;
                    h.dateOfDiagnosis = m.dateOfDiagnosis;
                    h.lastDateConsultation = m.lastDateConsultation;
                    h.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    h.doctorName = m.doctorName;
                    h.hospitalName = m.hospitalName;
                    h.phoneNumberHosital = m.phoneNumberHosital;
                    h.Nominee_First_Name = m.Nominee_First_Name;
                    h.Nominee_Last_Name = m.Nominee_Last_Name;
                    h.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    h.Nominee_Home_Address = m.Nominee_Home_Address;
                    h.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    // Product components and PED entries are assigned as they stand from the
                    // incoming member to both copies, without item-by-item mapping. map has no
                    // per-policy cover split, unlike map1.
                    g.MemberproductComponents = m.MemberproductComponents;
                    h.MemberproductComponents = m.MemberproductComponents;
                    g.MemberPED = m.MemberPED;
                    h.MemberPED = m.MemberPED;
                    // Adding g and h in the same pass keeps position n in both lists tied to the
                    // same incoming member.
                    gmlist.Add(g);
                    hlist.Add(h);

                }

                // The lists are attached only after the loop finishes. If the loop throws, the
                // targets' MemObj keeps whatever value it had before the call.
                memObj1.Member = gmlist;
                memObj2.Member = hlist;

                telviMex_GHI1.MemObj = memObj1;
                telviMex_GHI2.MemObj = memObj2;

                //policyCreation request map

                //pol 1
                policyCreationRequest1.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[0].Quotation_Number;
                // Per-policy fields come from Policies[0]: quotation number, master policy number,
                // group, product and plan code. Every other field comes from the shared
                // PolicyCreationRequest level, so both requests carry the same intermediary,
                // dates, channel and reference values.
                policyCreationRequest1.MasterPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                policyCreationRequest1.GroupID = multiGHIReq.PolicyCreationRequest.Policies[0].GroupID;
                policyCreationRequest1.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Product_Code;
                policyCreationRequest1.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest1.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest1.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest1.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest1.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest1.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest1.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest1.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest1.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest1.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest1.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest1.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest1.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest1.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest1.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest1.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest1.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest1.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest1.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest1.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest1.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest1.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest1.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                // The request-level product components are used for both policies, not a separate
                // set per policy.
                policyCreationRequest1.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest1.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest1.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest1.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest1.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest1.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest1.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest1.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest1.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest1.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest1.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                // Plan code is per policy, like the quotation and master policy numbers above.
                policyCreationRequest1.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Plan_Code;

                // Attached before the second request is built. If building the second request
                // throws, telviMex_GHI1 already holds its new policy request.
                telviMex_GHI1.PolicyCreationRequest = policyCreationRequest1;

                // pol 2

                policyCreationRequest2.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[1].Quotation_Number;
                // Same layout as the first request, but every per-policy field reads Policies[1].
                policyCreationRequest2.MasterPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                policyCreationRequest2.GroupID = multiGHIReq.PolicyCreationRequest.Policies[1].GroupID;
                policyCreationRequest2.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Product_Code;
                policyCreationRequest2.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest2.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest2.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest2.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest2.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest2.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest2.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest2.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest2.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest2.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest2.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest2.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest2.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest2.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest2.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest2.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest2.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest2.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest2.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest2.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest2.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest2.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest2.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                policyCreationRequest2.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest2.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest2.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest2.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest2.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest2.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest2.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest2.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest2.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest2.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest2.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest2.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Plan_Code;

                // After this, both targets hold client, receipt, member and policy data.
                telviMex_GHI2.PolicyCreationRequest = policyCreationRequest2;

                // true is the only value returned. Failure is signalled by an exception, never by
                // false.
                return true;
            }
            catch(Exception ex)
            {
                // throw; with no operand rethrows the original exception and keeps its stack
                // trace, so callers must handle errors around the call to map.
                throw;
            }
        }
        /// <summary>
        /// Variant of map for requests that carry a list of receipts and per-member cover details
        /// grouped by master policy number. The policy requests are built first so that both
        /// incoming master policy numbers are known. Those numbers then decide how the receipts are
        /// split and which cover group goes to each member copy. One specific policy pair splits a
        /// single receipt into a fixed 301 and the remainder. Any other pair maps receipt 0 and
        /// receipt 1 by position. Errors propagate to the caller.
        /// </summary>
        public bool map1(MultiGHIReq1 multiGHIReq, ref TELVIMEX_GHI telviMex_GHI1, ref TELVIMEX_GHI telviMex_GHI2)
        {
            try
            {
                // New objects for every call. Nothing is carried over from earlier calls.
                PolicyCreationRequest1 policyCreationRequest1 = new PolicyCreationRequest1();
                PolicyCreationRequest1 policyCreationRequest2 = new PolicyCreationRequest1();
                ReceiptCreation1 receiptCreation1 = new ReceiptCreation1();
                ReceiptCreation1 receiptCreation2 = new ReceiptCreation1();
                MemObj1 memObj1 = new MemObj1();
                MemObj1 memObj2 = new MemObj1();

                // gmlist holds member copies for the first request and hlist those for the second.
                // Each copy only gets the covers of its own policy.
                List<Member1> gmlist = new List<Member1>();
                List<Member1> hlist = new List<Member1>();


                //clientcreation map
                telviMex_GHI1.ClientCreation = multiGHIReq.ClientCreation;
                // Both requests reuse the incoming client data, as in map.
                telviMex_GHI2.ClientCreation = multiGHIReq.ClientCreation;
                //policyCreation request map

                //pol 1
                policyCreationRequest1.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[0].Quotation_Number;
                policyCreationRequest1.MasterPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                // Keeps the first incoming master policy number. It is compared later to choose
                // the receipt split and to find which cover group in each member belongs to the
                // first request.
                string GHIPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                policyCreationRequest1.GroupID = multiGHIReq.PolicyCreationRequest.Policies[0].GroupID;
                // Product code is per policy, taken from Policies[0].
                policyCreationRequest1.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Product_Code;
                policyCreationRequest1.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest1.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest1.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest1.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest1.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest1.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest1.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest1.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest1.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest1.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest1.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest1.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest1.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest1.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest1.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest1.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest1.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest1.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest1.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest1.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest1.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest1.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest1.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                // The request-level product components go to both requests unchanged.
                policyCreationRequest1.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest1.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest1.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest1.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest1.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest1.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest1.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest1.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest1.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest1.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest1.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest1.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Plan_Code;

                // Attached before the second request is built, so an exception there leaves this
                // target already updated.
                telviMex_GHI1.PolicyCreationRequest = policyCreationRequest1;

                // pol 2

                policyCreationRequest2.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[1].Quotation_Number;
                policyCreationRequest2.MasterPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                // Second incoming master policy number. It plays the same role as GHIPolicyNumber,
                // but for the second request's receipt and covers.
                string GHIPolicyNumber1 = multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                policyCreationRequest2.GroupID = multiGHIReq.PolicyCreationRequest.Policies[1].GroupID;
                // Per-policy fields for the second request come from Policies[1]; shared fields
                // come from the request level as before.
                policyCreationRequest2.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Product_Code;
                policyCreationRequest2.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest2.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest2.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest2.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest2.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest2.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest2.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest2.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest2.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest2.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest2.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest2.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest2.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest2.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest2.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest2.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest2.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest2.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest2.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest2.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest2.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest2.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest2.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                policyCreationRequest2.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest2.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest2.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest2.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest2.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest2.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest2.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest2.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest2.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest2.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest2.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest2.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Plan_Code;

                // Both policy requests are attached before any receipt work. An error in the
                // receipt split below therefore still leaves both targets with their policy
                // requests.
                telviMex_GHI2.PolicyCreationRequest = policyCreationRequest2;

                // Stays empty unless one of the two matched branches below sets it.
                string restAmount = string.Empty;
                // Split rule for this pair. The whole payment arrives as ReceiptCreation[0]. The
                // fixed 301 goes to the request whose policy number is 3-74-24-0000010-000, and
                // the remainder goes to the other. Here that number is second, so receipt 1 takes
                // the remainder. Only index 0 is read in this branch, so one incoming receipt is
                // enough.
                if (GHIPolicyNumber == "3-62-24-0000052-000" && GHIPolicyNumber1 == "3-74-24-0000010-000")
                {
                    // Example: an incoming amount of 1000 gives restAmount 699. An amount below
                    // 301 gives a negative string, so 250 becomes -51. float.Parse throws on null
                    // or non-numeric text. A fractional input such as 1000.5 gives 699.5.
                    restAmount = (float.Parse(multiGHIReq.ReceiptCreation[0].collectionAmount) - 301).ToString();
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    // Receipt 1 carries the remainder in this branch.
                    receiptCreation1.collectionAmount = restAmount;
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    // Both receipts keep the same incoming instrument number. Unlike map, no _1 or
                    // _2 suffix is added here.
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    // The fixed share, written as a literal, not derived from the input.
                    receiptCreation2.collectionAmount = "301";
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                }
                else if (GHIPolicyNumber1 == "3-62-24-0000052-000" && GHIPolicyNumber == "3-74-24-0000010-000")
                {
                    // Mirror branch: 3-74-24-0000010-000 is now first, so receipt 1 gets the fixed
                    // 301 and receipt 2 gets the remainder. An incoming amount of 1000 gives 301
                    // and 699.
                    restAmount = (float.Parse(multiGHIReq.ReceiptCreation[0].collectionAmount) - 301).ToString();
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation1.collectionAmount = "301";
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    // The remainder computed above, now on the second receipt.
                    receiptCreation2.collectionAmount = restAmount;
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                }
                else
                {
                    // Any other pair of policy numbers: receipts map by position, with
                    // ReceiptCreation[0] going to the first request and [1] to the second. Amounts
                    // are not changed. This branch needs at least two incoming receipts, because
                    // reading index 1 of a one-item collection throws.
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation1.collectionAmount = multiGHIReq.ReceiptCreation[0].collectionAmount;
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    // Every field of the second receipt, amount included, comes from
                    // ReceiptCreation[1], so the two requests can carry different payment details.
                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[1].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[1].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[1].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[1].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[1].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[1].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[1].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[1].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[1].paymentByName;
                    receiptCreation2.collectionAmount = multiGHIReq.ReceiptCreation[1].collectionAmount;
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[1].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[1].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[1].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[1].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[1].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[1].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[1].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[1].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[1].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[1].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[1].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[1].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[1].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[1].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[1].paymentByRelationship;
                }
               
                // Receipts are attached only after the branch has settled both amounts.
                telviMex_GHI1.ReceiptCreation = receiptCreation1;
                telviMex_GHI2.ReceiptCreation = receiptCreation2;

                //memberobj map

                foreach (Member m in multiGHIReq.MemObj.Member)
                {
                    // Two copies per incoming member. Unlike map, each copy then receives only the
                    // covers of its own policy.
                    Member1 g = new Member1();
                    Member1 h = new Member1();

                    // Scalar fields are copied into g and again into h below. Keep both blocks in
                    // step when adding fields.
                    g.MemberNo = m.MemberNo;
                    g.Salutation = m.Salutation;
                    g.First_Name = m.First_Name;
                    g.Middle_Name = m.Middle_Name;
                    g.Last_Name = m.Last_Name;
                    g.Gender = m.Gender;
                    g.DateOfBirth = m.DateOfBirth;
                    g.Relation_Code = m.Relation_Code;
                    g.Marital_Status = m.Marital_Status;
                    g.height = m.height;
                    g.weight = m.weight;
                    g.occupation = m.occupation;
                    g.SumInsured = m.SumInsured;
                    g.PrimaryMember = m.PrimaryMember;
                    g.exactDiagnosis = m.exactDiagnosis;
                    g.dateOfDiagnosis = m.dateOfDiagnosis;
                    g.lastDateConsultation = m.lastDateConsultation;
                    g.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    g.doctorName = m.doctorName;
                    g.hospitalName = m.hospitalName;
                    g.phoneNumberHosital = m.phoneNumberHosital;
                    g.Nominee_First_Name = m.Nominee_First_Name;
                    g.Nominee_Last_Name = m.Nominee_Last_Name;
                    g.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    g.Nominee_Home_Address = m.Nominee_Home_Address;
                    g.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    h.MemberNo = m.MemberNo;
                    h.Salutation = m.Salutation;
                    h.First_Name = m.First_Name;
                    h.Middle_Name = m.Middle_Name;
                    h.Last_Name = m.Last_Name;
                    h.Gender = m.Gender;
                    h.DateOfBirth = m.DateOfBirth;
                    h.Relation_Code = m.Relation_Code;
                    h.Marital_Status = m.Marital_Status;
                    h.height = m.height;
                    h.weight = m.weight;
                    h.occupation = m.occupation;
                    h.SumInsured = m.SumInsured;
                    h.PrimaryMember = m.PrimaryMember;
                    h.exactDiagnosis = m.exactDiagnosis;
                    h.dateOfDiagnosis = m.dateOfDiagnosis;
                    h.lastDateConsultation = m.lastDateConsultation;
                    h.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    h.doctorName = m.doctorName;
                    h.hospitalName = m.hospitalName;
                    h.phoneNumberHosital = m.phoneNumberHosital;
                    h.Nominee_First_Name = m.Nominee_First_Name;
                    h.Nominee_Last_Name = m.Nominee_Last_Name;
                    h.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    h.Nominee_Home_Address = m.Nominee_Home_Address;
                    h.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    // Product components and PED entries are assigned whole to both copies, the
                    // same way as in map.
                    g.MemberproductComponents = m.MemberproductComponents;
                    h.MemberproductComponents = m.MemberproductComponents;
                    g.MemberPED = m.MemberPED;
                    h.MemberPED = m.MemberPED;

                    // Each member lists its covers in groups keyed by master policy number. A
                    // group matching Policies[0]'s number fills g, and a group matching
                    // Policies[1]'s number fills h. Groups matching neither are skipped. If two
                    // groups match the same policy, the later one replaces the earlier. A copy
                    // with no matching group keeps CoversDetails unset. A null CoversDetails
                    // collection throws.
                    foreach(CoversDetails covers in m.CoversDetails)
                    {
                        if(covers.MasterPolicyNumber== GHIPolicyNumber)
                        {
                            // A fresh list per matching group, holding only each cover's name and
                            // sum insured. The other Cover fields are not carried over.
                            List<CoversDetails1> c = new List<CoversDetails1>();
                            foreach(Cover cover in covers.Covers)
                            {
                                CoversDetails1 cd = new CoversDetails1();
                                cd.CoverName = cover.CoverName;
                                cd.CoverSI = cover.CoverSI;
                                c.Add(cd);
                            }
                            // Assigning replaces any list set by an earlier matching group for the
                            // same member.
                            g.CoversDetails = c;
                        }
                        // A separate if, not an else-if. When both policies share a number, one
                        // group fills both copies.
                        if (covers.MasterPolicyNumber == GHIPolicyNumber1)
                        {
                            List<CoversDetails1> c = new List<CoversDetails1>();
                            foreach (Cover cover in covers.Covers)
                            {
                                CoversDetails1 cd = new CoversDetails1();
                                cd.CoverName = cover.CoverName;
                                cd.CoverSI = cover.CoverSI;
                                c.Add(cd);
                            }
                            // The second request's copy receives the covers of Policies[1]'s
                            // group.
                            h.CoversDetails = c;
                        }
                    }
                    // Both lists grow together, so position n in each refers to the same incoming
                    // member.
                    gmlist.Add(g);
                    hlist.Add(h);

                }

                // Attached after the loop. An exception inside the loop leaves the targets' MemObj
                // as it was.
                memObj1.Member = gmlist;
                memObj2.Member = hlist;

                telviMex_GHI1.MemObj = memObj1;
                telviMex_GHI2.MemObj = memObj2;

               
                // Returns only true. Failures surface as exceptions through the rethrow below.
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, so the stack trace of the original fault is kept for the
                // caller.
                throw;
            }
        }
        /// <summary>
        /// Builds two quick-quote requests from a group quick-quote request. For each policy it
        /// produces a list of name/value basic details and a list of members. Each member entry has
        /// its own name/value details and is included only for the policies its policyNum list
        /// names. Policies[0] feeds the first target and Policies[1] feeds the second. Any
        /// exception is caught and turned into false. Because the targets are written only at the
        /// end, a failure before that point leaves them unchanged.
        /// </summary>
        public bool mapQQ(GroupQuickQuote GroupQQ, ref QuickQUoteReq telviMex_GHI1, ref QuickQUoteReq telviMex_GHI2)
        {
            try
            {
                // mem1 and mem2 collect one member's detail entries at a time. Each is replaced by
                // a new list as soon as a member's entries are stored.
                List<MemberDetail> mem1 = new List<MemberDetail>();
                List<MemberDetail> mem2 = new List<MemberDetail>();

                // bdCspi is filled from Policies[0] for the first target, and bdGHi from
                // Policies[1] for the second.
                List<BasicDetail> bdCspi = new List<BasicDetail>();
                List<BasicDetail> bdGHi = new List<BasicDetail>();

                // Member entries for each target. A member can appear in both, one, or neither of
                // these lists.
                List<Members> cSPImems = new List<Members>();
                List<Members> gHIMems = new List<Members>();
                //static mapping


                //basic details
                BasicDetail basicDetails=new BasicDetail();
                // Each basic detail is a label and value pair, and the label strings go out
                // exactly as written. The same twelve labels are added in the same order for both
                // policies, so a new label has to be added to both blocks.
                basicDetails.name = "Source Reference Number";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Inception Date";
                // Inception date and plan type are sent as empty strings, not left out.
                basicDetails.value = "";
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Plan";
                // The Plan label carries the product code, not a plan code.
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].Product_Code;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Sub Plan Type";
                // Reads PlanCode, a different property name from the Plan_Code used in the
                // policy-creation mappers.
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].PlanCode;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Plan Type";
                basicDetails.value = "";
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Type of Business";
                // Fixed values sent on every quote regardless of input: business type NB, duration
                // unit Year and premium frequency S.
                basicDetails.value = "NB";
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Duration";
                // Reads Policy_Tenure from the policy entry. The policy-creation mappers use the
                // request-level Policy_Tanure instead.
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].Policy_Tenure;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Duration Unit";
                basicDetails.value = "Year";
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Group Category";
                // The group ID is sent as the group category, unchanged. map1TELVIMEX, by
                // contrast, rewrites group IDs.
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].GroupID;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Total Number of Member";
                // Member count is taken from the input as given. It is not checked against the
                // number of members actually added below.
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].MemberCount;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Applicable Sum Insured";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[0].SumInsured;
                bdCspi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Premium Frequency";
                basicDetails.value = "S";
                bdCspi.Add(basicDetails);

                // The second list repeats all twelve labels with values from Policies[1].
                basicDetails = new BasicDetail();
                basicDetails.name = "Source Reference Number";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Inception Date";
                basicDetails.value = "";
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Plan";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].Product_Code;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Sub Plan Type";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].PlanCode;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Plan Type";
                basicDetails.value = "";
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Type of Business";
                basicDetails.value = "NB";
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Duration";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].Policy_Tenure;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Policy Duration Unit";
                basicDetails.value = "Year";
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Group Category";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].GroupID;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Total Number of Member";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].MemberCount;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Applicable Sum Insured";
                basicDetails.value = GroupQQ.PolicyCreationRequest.Policies[1].SumInsured;
                bdGHi.Add(basicDetails);

                basicDetails = new BasicDetail();
                basicDetails.name = "Premium Frequency";
                basicDetails.value = "S";
                bdGHi.Add(basicDetails);



                //member mapping
                foreach (MemberQQ members1 in GroupQQ.MemObj.Member)
                {
                    // Count how many entries in the member's policyNum equal each policy's
                    // policyNo. Only zero versus non-zero matters, so a member that lists the same
                    // policy twice is still added once.
                    int cspipolicyStatus = 0;
                    int ghipolicyStatus = 0;
                    // Matching uses policyNo, not the MasterPolicyNumber sent in the basic
                    // details. A member listing both numbers is added to both requests, and one
                    // listing neither is added to none. A null policyNum collection throws, and
                    // the catch turns that into false.
                    foreach (string policynum in members1.policyNum)
                    {
                        if (policynum == GroupQQ.PolicyCreationRequest.Policies[0].policyNo)
                        {
                            cspipolicyStatus++;
                        }
                        if (policynum == GroupQQ.PolicyCreationRequest.Policies[1].policyNo)
                        {
                            ghipolicyStatus++;
                        }

                    }

                    // Six entries are added for the member: Gender, Date of Birth, Age,
                    // Relationship, Annual Gross Income and Applicable Suminsured. Annual Gross
                    // Income is always sent empty.
                    if (cspipolicyStatus != 0)
                    {
                        Members cSPImems1 = new Members();
                        //add member list values to member detail obj and repeat for num of multi , add memdetail obj to list of Members
                        MemberDetail mdcspi = new MemberDetail();
                        // Values are copied as text from the incoming member. Age is taken as
                        // supplied, not worked out from the date of birth.
                        mdcspi.name = "Gender";
                        mdcspi.value = members1.Gender;
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();
                        mdcspi.name = "Date of Birth";
                        mdcspi.value = members1.DateOfBirth;
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();
                        mdcspi.name = "Age";
                        mdcspi.value = members1.Age;
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();
                        mdcspi.name = "Relationship";
                        mdcspi.value = members1.Relation_Code;
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();
                        mdcspi.name = "Annual Gross Income";
                        mdcspi.value = "";
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();
                        mdcspi.name = "Applicable Suminsured";
                        mdcspi.value = members1.SumInsured;
                        mem1.Add(mdcspi);

                        mdcspi = new MemberDetail();


                        // Each Members object needs its own list. Pointing mem1 at a new list
                        // right after attaching it keeps the first member's six entries apart from
                        // the second member's. Without that step, the first Members object would
                        // show twelve entries after the second member was processed.
                        cSPImems1.memberDetails = mem1;
                        mem1 = new List<MemberDetail>();//clearing mem1 for next itteration
                        cSPImems.Add(cSPImems1);
                        cSPImems1 = new Members();//making the member details obj in list of members empty for the next itteration  

                        


                    }
                    // Same six entries for the second policy's request. A member tied to both
                    // policies gets independent entry lists in each request.
                    if(ghipolicyStatus!=0)
                    {
                        Members gHIMems1 = new Members();
                        //add member list values to member detail obj and repeat for num of multi , add memdetail obj to list of Members
                        MemberDetail mdgHI = new MemberDetail();
                        // Built in the same order as the first policy's entries, so both requests
                        // list member details identically.
                        mdgHI.name = "Gender";
                        mdgHI.value = members1.Gender;
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();
                        mdgHI.name = "Date of Birth";
                        mdgHI.value = members1.DateOfBirth;
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();
                        mdgHI.name = "Age";
                        mdgHI.value = members1.Age;
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();
                        mdgHI.name = "Relationship";
                        mdgHI.value = members1.Relation_Code;
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();
                        mdgHI.name = "Annual Gross Income";
                        mdgHI.value = "";
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();
                        mdgHI.name = "Applicable Suminsured";
                        mdgHI.value = members1.SumInsured;
                        mem2.Add(mdgHI);

                        mdgHI = new MemberDetail();


                        // The same per-member list swap as for the first policy keeps each
                        // member's entries separate.
                        gHIMems1.memberDetails = mem2;
                        mem2 = new List<MemberDetail>();//clearing mem2 for next itteration
                        gHIMems.Add(gHIMems1);
                        gHIMems1 = new Members();//making the member details obj in list of members empty for the next itteration  
                    }
                }





                // Targets are written only here, after every list is built. An exception earlier
                // in the method leaves them untouched.
                telviMex_GHI1.basicDetails = bdCspi;
                telviMex_GHI2.basicDetails = bdGHi;
                telviMex_GHI1.members = cSPImems;
                telviMex_GHI2.members = gHIMems;
                // Both requests carry the flag C. Product code, group policy number and group
                // category then come from the matching policy.
                telviMex_GHI1.flag = "C";
                telviMex_GHI2.flag = "C";
                telviMex_GHI1.productCode = GroupQQ.PolicyCreationRequest.Policies[0].Product_Code;
                telviMex_GHI2.productCode = GroupQQ.PolicyCreationRequest.Policies[1].Product_Code;
                telviMex_GHI1.groupPolicyNumber = GroupQQ.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                telviMex_GHI2.groupPolicyNumber = GroupQQ.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                telviMex_GHI1.groupCategoryCode = GroupQQ.PolicyCreationRequest.Policies[0].GroupID;
                telviMex_GHI2.groupCategoryCode = GroupQQ.PolicyCreationRequest.Policies[1].GroupID;

                // Success is reported only after every target field has been assigned.
                return true;
            }
            catch (Exception exx)
            {
                // Every exception becomes false and its details are dropped, so the caller learns
                // only that mapping failed.
                return false;
            }
        }
        /// <summary>
        /// Copies a group quick-quote response into a policy detail object and an error object.
        /// Premium figures are read from quotePremiumDetails, and the response code and message go
        /// into errorObj1. If quotePremiumDetails or response is null, the method returns false.
        /// Any fields assigned before that point stay set on the ref targets.
        /// </summary>
        public bool MapRes(GroupQQResponse groupQQResponse, ref ErrorObj errorObj1,ref PolicyDtl policyDtl1)
        {
            try
            {
                // Name, code and tenure are copied straight from the top level of the response.
                policyDtl1.ProductName = groupQQResponse.productName;
                policyDtl1.ProductCode = groupQQResponse.productCode;
                policyDtl1.Tenure = groupQQResponse.policyTenure;
                // Both BasePremium and NetPremium are set from basePremium. GST is set from tax,
                // and GrossPremium from premiumAfterTax.
                policyDtl1.BasePremium = groupQQResponse.quotePremiumDetails.basePremium;
                policyDtl1.NetPremium = groupQQResponse.quotePremiumDetails.basePremium;
                policyDtl1.GST = groupQQResponse.quotePremiumDetails.tax;
                policyDtl1.GrossPremium = groupQQResponse.quotePremiumDetails.premiumAfterTax;

                //out errorObj
                errorObj1.ErrorMessage = groupQQResponse.response.responseMessage;
                // The response code and message pass through unchanged. The caller decides what a
                // given code means.
                errorObj1.ErrorNumber = groupQQResponse.response.responseCode;

                // true only means every field was copied. It says nothing about what the response
                // code reports.
                return true;
            }
            catch (Exception ex)
            {
                // Catches every exception and returns false without its details.
                return false;
            }
        }


        //<--TELVIMEX CASE
        public bool map1TELVIMEX(MultiGHIReq1 multiGHIReq, ref TELVIMEX_GHI telviMex_GHI1, ref TELVIMEX_GHI telviMex_GHI2, ref TELVIMEX_GHI telviMex_GHI3,ref string CSC_SI,ref string HSC_SI,ref string Net_Premium, ref string Final_Premium, ref string GSTValue, ref string crosssale, ref int age,ref string GRP1)
        {
            // Builds three requests: the two incoming policies, plus a third on the fixed master
            // policy number 3-74-24-0000016-000 with product 5224. Incoming master policy numbers
            // are replaced by fixed ones, and GRP group codes are rewritten as category text. For
            // policy 3-62-24-0000052-000, each cover is rated from a SQL table by age and
            // category. The rated total plus 18 percent GST, together with the first receipt's
            // amount less 300.9, yields the third request's cover amounts and the returned premium
            // figures. Errors propagate.
            try
            {
                // The third request, receipt and member list belong to telviMex_GHI3.
                PolicyCreationRequest1 policyCreationRequest1 = new PolicyCreationRequest1();
                PolicyCreationRequest1 policyCreationRequest2 = new PolicyCreationRequest1();
                PolicyCreationRequest1 policyCreationRequest3 = new PolicyCreationRequest1();
                ReceiptCreation1 receiptCreation1 = new ReceiptCreation1();
                ReceiptCreation1 receiptCreation2 = new ReceiptCreation1();
                ReceiptCreation1 receiptCreation3 = new ReceiptCreation1();

                MemObj1 memObj1 = new MemObj1();
                MemObj1 memObj2 = new MemObj1();
                MemObj1 memObj3 = new MemObj1();


                List<Member1> gmlist = new List<Member1>();
                List<Member1> hlist = new List<Member1>();
                // clist holds the member copies for the third request. Their covers are computed,
                // not copied.
                List<Member1> clist = new List<Member1>();

                // A running total over all members and all rated covers. It is not reset per
                // member, which affects the totalPremium worked out for each member later.
                float ratedPremium = 0;
                string totalPremium = string.Empty;

                //clientcreation map
                telviMex_GHI1.ClientCreation = multiGHIReq.ClientCreation;
                telviMex_GHI2.ClientCreation = multiGHIReq.ClientCreation;
                // All three requests take client data from the same incoming ClientCreation.
                telviMex_GHI3.ClientCreation = multiGHIReq.ClientCreation;

                // GRP1 is both a ref output and the category text for the first and third
                // requests. The caller receives the rewritten form.
                GRP1 = multiGHIReq.PolicyCreationRequest.Policies[0].GroupID;
                string GRP2 = multiGHIReq.PolicyCreationRequest.Policies[1].GroupID;

                // Order matters here. GRP00 is replaced first, so GRP005 becomes CATEGORY 5.
                // GRP010 does not contain GRP00, so it survives the first replace and becomes
                // CATEGORY 10. Codes in neither form, such as GRP011, pass through unchanged. A
                // null GroupID throws.
                GRP1 = GRP1.Replace("GRP00", "CATEGORY ");
                GRP1 = GRP1.Replace("GRP010", "CATEGORY 10");

                // Same rewrite for the second policy's group, kept in a local rather than
                // returned.
                GRP2 = GRP2.Replace("GRP00", "CATEGORY ");
                GRP2 = GRP2.Replace("GRP010", "CATEGORY 10");

                //policyCreation request map

                //pol 1
                policyCreationRequest1.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[0].Quotation_Number;


                 // The outgoing master policy number never keeps the incoming one.
                 // 3-62-24-0000052-000 becomes 3-62-24-0002363-000, and any other value becomes
                 // 3-74-24-0000015-000. The incoming number is stored separately below, because
                 // the cover matching and receipt split compare against it.
                 if (multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "3-62-24-0000052-000")
                {
                    policyCreationRequest1.MasterPolicyNumber = "3-62-24-0002363-000";
                }
                 else
                {
                    policyCreationRequest1.MasterPolicyNumber = "3-74-24-0000015-000";
                }
                // The incoming, unreplaced number. Later comparisons use this, not the outgoing
                // MasterPolicyNumber.
                string GHIPolicyNumber = multiGHIReq.PolicyCreationRequest.Policies[0].MasterPolicyNumber;
                // The outgoing GroupID is the rewritten category text, not the incoming GRP code.
                policyCreationRequest1.GroupID = GRP1;
                // GHIGroupID is used as Category_Name in the rate lookup and as the third
                // request's GroupID.
                string GHIGroupID = GRP1;
                policyCreationRequest1.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Product_Code;
                policyCreationRequest1.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest1.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest1.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest1.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest1.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest1.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest1.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest1.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest1.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest1.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest1.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest1.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest1.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest1.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest1.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest1.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest1.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest1.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest1.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest1.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest1.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest1.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest1.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                policyCreationRequest1.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest1.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest1.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest1.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest1.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest1.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest1.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest1.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest1.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest1.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest1.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest1.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[0].Plan_Code;

                telviMex_GHI1.PolicyCreationRequest = policyCreationRequest1;

                // pol 2

                policyCreationRequest2.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[1].Quotation_Number;


                 // Same replacement rule for the second policy.
                 if (multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "3-62-24-0000052-000")
                {
                    policyCreationRequest2.MasterPolicyNumber = "3-62-24-0002363-000";
                }
                 else
                {
                    policyCreationRequest2.MasterPolicyNumber = "3-74-24-0000015-000";
                }
                // The incoming second number, used for cover matching and the receipt split.
                string GHIPolicyNumber1 = multiGHIReq.PolicyCreationRequest.Policies[1].MasterPolicyNumber;
                policyCreationRequest2.GroupID = GRP2;
                // Category text used for rate lookups on the second policy's covers.
                string GHIGroupID1 = GRP2;
                policyCreationRequest2.Product_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Product_Code;
                policyCreationRequest2.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest2.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest2.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest2.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest2.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest2.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest2.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest2.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest2.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest2.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest2.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest2.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest2.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest2.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest2.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest2.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest2.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest2.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest2.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest2.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest2.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest2.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest2.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                policyCreationRequest2.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest2.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest2.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest2.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest2.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest2.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest2.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest2.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                policyCreationRequest2.Policy_Tanure = multiGHIReq.PolicyCreationRequest.Policy_Tanure;
                policyCreationRequest2.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest2.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest2.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Plan_Code;

                telviMex_GHI2.PolicyCreationRequest = policyCreationRequest2;

                //pol 3
                policyCreationRequest3.Quotation_Number = multiGHIReq.PolicyCreationRequest.Policies[1].Quotation_Number;
                // The third request mixes constants with borrowed values. Master policy number
                // 3-74-24-0000016-000 and product 5224 are fixed. The quotation number and plan
                // code come from Policies[1], and the group comes from the first policy's
                // rewritten category.
                policyCreationRequest3.MasterPolicyNumber = "3-74-24-0000016-000";
                policyCreationRequest3.GroupID = GHIGroupID;
                policyCreationRequest3.Product_Code = "5224";
                policyCreationRequest3.intermediaryCode = multiGHIReq.PolicyCreationRequest.intermediaryCode;
                policyCreationRequest3.intermediaryBranchCode = multiGHIReq.PolicyCreationRequest.intermediaryBranchCode;
                policyCreationRequest3.AutoRenewal = multiGHIReq.PolicyCreationRequest.AutoRenewal;
                policyCreationRequest3.agentSignatureDate = multiGHIReq.PolicyCreationRequest.agentSignatureDate;
                policyCreationRequest3.Customer_Signature_Date = multiGHIReq.PolicyCreationRequest.Customer_Signature_Date;
                policyCreationRequest3.businessSourceChannel = multiGHIReq.PolicyCreationRequest.businessSourceChannel;
                policyCreationRequest3.AssignPolicy = multiGHIReq.PolicyCreationRequest.AssignPolicy;
                policyCreationRequest3.AssigneeName = multiGHIReq.PolicyCreationRequest.AssigneeName;
                policyCreationRequest3.leadID = multiGHIReq.PolicyCreationRequest.leadID;
                policyCreationRequest3.Source_Name = multiGHIReq.PolicyCreationRequest.Source_Name;
                policyCreationRequest3.SPID = multiGHIReq.PolicyCreationRequest.SPID;
                policyCreationRequest3.TCN = multiGHIReq.PolicyCreationRequest.TCN;
                policyCreationRequest3.CRTNO = multiGHIReq.PolicyCreationRequest.CRTNO;
                policyCreationRequest3.RefCode1 = multiGHIReq.PolicyCreationRequest.RefCode1;
                policyCreationRequest3.RefCode2 = multiGHIReq.PolicyCreationRequest.RefCode2;
                policyCreationRequest3.Employee_Number = multiGHIReq.PolicyCreationRequest.Employee_Number;
                policyCreationRequest3.enumIsEmployeeDiscount = multiGHIReq.PolicyCreationRequest.enumIsEmployeeDiscount;
                policyCreationRequest3.QuoteDate = multiGHIReq.PolicyCreationRequest.QuoteDate;
                policyCreationRequest3.IsPayment = multiGHIReq.PolicyCreationRequest.IsPayment;
                policyCreationRequest3.PaymentMode = multiGHIReq.PolicyCreationRequest.PaymentMode;
                policyCreationRequest3.PortalCertificateNumber = multiGHIReq.PolicyCreationRequest.PortalCertificateNumber;
                policyCreationRequest3.TeleOpd = multiGHIReq.PolicyCreationRequest.TeleOpd;
                policyCreationRequest3.CrossSaleReferenceNumber = multiGHIReq.PolicyCreationRequest.CrossSaleReferenceNumber;
                policyCreationRequest3.PolicyproductComponents = multiGHIReq.PolicyCreationRequest.PolicyproductComponents;
                policyCreationRequest3.RefCode6 = multiGHIReq.PolicyCreationRequest.RefCode6;
                policyCreationRequest3.Department = multiGHIReq.PolicyCreationRequest.Department;
                policyCreationRequest3.StaffCode = multiGHIReq.PolicyCreationRequest.StaffCode;
                policyCreationRequest3.TELVIMEX_Quote_ID = multiGHIReq.PolicyCreationRequest.TELVIMEX_Quote_ID;
                policyCreationRequest3.Deal_ID = multiGHIReq.PolicyCreationRequest.Deal_ID;
                policyCreationRequest3.Tokenized_Customer_Id = multiGHIReq.PolicyCreationRequest.Tokenized_Customer_Id;
                policyCreationRequest3.App_Id = multiGHIReq.PolicyCreationRequest.App_Id;
                // Tenure is fixed at 1, whatever Policy_Tanure the request carries.
                policyCreationRequest3.Policy_Tanure = "1";
                policyCreationRequest3.Parent_Policy_Number = multiGHIReq.PolicyCreationRequest.Parent_Policy_Number;
                policyCreationRequest3.BusinessType = multiGHIReq.PolicyCreationRequest.BusinessType;
                policyCreationRequest3.Plan_Code = multiGHIReq.PolicyCreationRequest.Policies[1].Plan_Code;

                telviMex_GHI3.PolicyCreationRequest = policyCreationRequest3;


                // Reassigned for each member, so after the loop they hold only the last member's
                // values.
                string netPremium = string.Empty;
                string cscPremium = string.Empty;
                string hscPremium = string.Empty;

                //memberobj map


                foreach (Member m in multiGHIReq.MemObj.Member)
                {
                    Member1 g = new Member1();
                    Member1 h = new Member1();
                    // i is the member copy for the third request. Its covers are the two computed
                    // ones added at the end of the loop body.
                    Member1 i = new Member1();
                    // Snapshot of the running total, so this member's GST can be computed on just
                    // the premium added for this member.
                    float ratedPremiumBefore = ratedPremium;


                    // ParseExact with yyyy-MM-dd throws FormatException on any other layout, such
                    // as 01/02/1990, and ArgumentNullException on null.
                    System.DateTime dateOfBirth = System.DateTime.ParseExact(m.DateOfBirth, "yyyy-MM-dd", null);
                    System.DateTime today = System.DateTime.Today;
                    // Age in whole years. The year difference is reduced by one if this year's
                    // birthday has not yet come. Example: with a year difference of 34 and a June
                    // birthday checked in March, the birth date is later than today minus 34
                    // years, so age becomes 33. age is a ref output, so the caller gets the last
                    // member's age.
                    age = today.Year - dateOfBirth.Year;

                    if (dateOfBirth > today.AddYears(-age))
                    {
                        age=age-1;  
                    }

                    // The scalar copy is repeated for g, h and i. Keep the three blocks in step
                    // when adding fields.
                    g.MemberNo = m.MemberNo;
                    g.Salutation = m.Salutation;
                    g.First_Name = m.First_Name;
                    g.Middle_Name = m.Middle_Name;
                    g.Last_Name = m.Last_Name;
                    g.Gender = m.Gender;
                    g.DateOfBirth = m.DateOfBirth;
                    g.Relation_Code = m.Relation_Code;
                    g.Marital_Status = m.Marital_Status;
                    g.height = m.height;
                    g.weight = m.weight;
                    g.occupation = m.occupation;
                    g.SumInsured = m.SumInsured;
                    g.PrimaryMember = m.PrimaryMember;
                    g.exactDiagnosis = m.exactDiagnosis;
                    g.dateOfDiagnosis = m.dateOfDiagnosis;
                    g.lastDateConsultation = m.lastDateConsultation;
                    g.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    g.doctorName = m.doctorName;
                    g.hospitalName = m.hospitalName;
                    g.phoneNumberHosital = m.phoneNumberHosital;
                    g.Nominee_First_Name = m.Nominee_First_Name;
                    g.Nominee_Last_Name = m.Nominee_Last_Name;
                    g.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    g.Nominee_Home_Address = m.Nominee_Home_Address;
                    g.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    h.MemberNo = m.MemberNo;
                    h.Salutation = m.Salutation;
                    h.First_Name = m.First_Name;
                    h.Middle_Name = m.Middle_Name;
                    h.Last_Name = m.Last_Name;
                    h.Gender = m.Gender;
                    h.DateOfBirth = m.DateOfBirth;
                    h.Relation_Code = m.Relation_Code;
                    h.Marital_Status = m.Marital_Status;
                    h.height = m.height;
                    h.weight = m.weight;
                    h.occupation = m.occupation;
                    h.SumInsured = m.SumInsured;
                    h.PrimaryMember = m.PrimaryMember;
                    h.exactDiagnosis = m.exactDiagnosis;
                    h.dateOfDiagnosis = m.dateOfDiagnosis;
                    h.lastDateConsultation = m.lastDateConsultation;
                    h.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    h.doctorName = m.doctorName;
                    h.hospitalName = m.hospitalName;
                    h.phoneNumberHosital = m.phoneNumberHosital;
                    h.Nominee_First_Name = m.Nominee_First_Name;
                    h.Nominee_Last_Name = m.Nominee_Last_Name;
                    h.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    h.Nominee_Home_Address = m.Nominee_Home_Address;
                    h.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    g.MemberproductComponents = m.MemberproductComponents;
                    h.MemberproductComponents = m.MemberproductComponents;
                    // The third-request copy gets the same components and scalar fields as g and
                    // h, but a different set of covers.
                    i.MemberproductComponents = m.MemberproductComponents;
                    i.MemberNo = m.MemberNo;
                    i.Salutation = m.Salutation;
                    i.First_Name = m.First_Name;
                    i.Middle_Name = m.Middle_Name;
                    i.Last_Name = m.Last_Name;
                    i.Gender = m.Gender;
                    i.DateOfBirth = m.DateOfBirth;
                    i.Relation_Code = m.Relation_Code;
                    i.Marital_Status = m.Marital_Status;
                    i.height = m.height;
                    i.weight = m.weight;
                    i.occupation = m.occupation;
                    i.SumInsured = m.SumInsured;
                    i.PrimaryMember = m.PrimaryMember;
                    i.exactDiagnosis = m.exactDiagnosis;
                    i.dateOfDiagnosis = m.dateOfDiagnosis;
                    i.lastDateConsultation = m.lastDateConsultation;
                    i.detailsOfTreatmentGiven = m.detailsOfTreatmentGiven;
                    i.doctorName = m.doctorName;
                    i.hospitalName = m.hospitalName;
                    i.phoneNumberHosital = m.phoneNumberHosital;
                    i.Nominee_First_Name = m.Nominee_First_Name;
                    i.Nominee_Last_Name = m.Nominee_Last_Name;
                    i.Nominee_Contact_Number = m.Nominee_Contact_Number;
                    i.Nominee_Home_Address = m.Nominee_Home_Address;
                    i.Nominee_Relationship_Code = m.Nominee_Relationship_Code;

                    // All three copies get the member's PED entries unchanged.
                    g.MemberPED = m.MemberPED;
                    h.MemberPED = m.MemberPED;
                    i.MemberPED = m.MemberPED;
                    //add corresponding policy's covers to each member
                    foreach (CoversDetails covers in m.CoversDetails)
                    {
                        // Covers matching the first incoming policy go to g. When that policy is
                        // 3-62-24-0000052-000, each cover is also rated. That means one database
                        // query per cover and an addition of rate × CoverSI ÷ 1000 to the running
                        // total. Cover groups for other policies are copied without rating.
                        if (covers.MasterPolicyNumber == GHIPolicyNumber)
                        {
                            // A fresh list per matching group, holding cover name and sum insured
                            // only.
                            List<CoversDetails1> c = new List<CoversDetails1>();
                            foreach (Cover cover in covers.Covers)
                            {
                                CoversDetails1 cd = new CoversDetails1();
                                cd.CoverName = cover.CoverName;
                                cd.CoverSI = cover.CoverSI;
                                c.Add(cd);
                            }
                            // Rating happens only for this incoming number, so for every other
                            // policy ratedPremium stays unchanged.
                            if (GHIPolicyNumber == "3-62-24-0000052-000")
                            {
                                foreach (Cover cover in covers.Covers)
                                {
                                    // Read from the constr2 entry of the application configuration
                                    // once per cover. If the entry is missing, the indexer returns
                                    // null and reading ConnectionString throws.
                                    string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["constr2"].ConnectionString;
                                    // Selects the rate whose age band contains the member's age,
                                    // for the given cover name and category. The inputs are passed
                                    // as SQL parameters.
                                    string query = @"
SELECT CAST(Endorsement_Rate AS FLOAT) AS Endorsement_Rate_Float 
FROM [ABHIESBUtility].[dbo].[PACIBFLRateChart] 
WHERE Cover_Names = @CoverName 
  AND @Age BETWEEN Age_band_From AND Age_band_To 
  AND Category_Name = @GroupID";

                                    // Stays 0 when no row matches, so an unmatched cover adds
                                    // nothing instead of failing.
                                    float rate = 0;

                                    // A new connection is opened and disposed for each cover. The
                                    // using blocks close it even if the query throws.
                                    using (SqlConnection constr = new SqlConnection(connectionString))
                                    {
                                        constr.Open();
                                        using (SqlCommand command = new SqlCommand(query, constr))
                                        {
                                            command.Parameters.AddWithValue("@CoverName", cover.CoverName);
                                            // Uses the age worked out for the current member
                                            // earlier in this iteration.
                                            command.Parameters.AddWithValue("@Age", age);
                                            // Must be the rewritten category text, since the query
                                            // compares it with Category_Name.
                                            command.Parameters.AddWithValue("@GroupID", GHIGroupID);

                                            using (SqlDataReader reader = command.ExecuteReader())
                                            {
                                                // Only the first row is used. The query has no ORDER
                                                // BY, so if age bands overlap, which matching row
                                                // comes first is not fixed.
                                                if (reader.Read())
                                                {
                                                    // Goes through ToString and float.Parse, which
                                                    // follow the current culture's decimal separator. A
                                                    // NULL rate yields an empty string, and float.Parse
                                                    // then throws.
                                                    string rateStr = reader["Endorsement_Rate_Float"].ToString();
                                                    rate = float.Parse(rateStr);
                                                }
                                            }
                                        }
                                    }

                                    // Example: a rate of 1.2 on a CoverSI of 500000 adds 600. A
                                    // non-numeric CoverSI throws.
                                    ratedPremium = ratedPremium + (rate * float.Parse(cover.CoverSI) / 1000);
                                }

                            }

                            // The first request's copy gets the plain cover list, unchanged by
                            // rating.
                            g.CoversDetails = c;
                          
                        }
                        // Same handling for the second incoming policy. Its covers fill h, and
                        // rating uses GHIGroupID1 as the category.
                        if (covers.MasterPolicyNumber == GHIPolicyNumber1)
                        {
                            List<CoversDetails1> c = new List<CoversDetails1>();
                            foreach (Cover cover in covers.Covers)
                            {
                                CoversDetails1 cd = new CoversDetails1();
                                cd.CoverName = cover.CoverName;
                                cd.CoverSI = cover.CoverSI;
                                c.Add(cd);
                            }
                            // Rating again applies only when the second incoming number is
                            // 3-62-24-0000052-000.
                            if (GHIPolicyNumber1 == "3-62-24-0000052-000")
                            {
                                foreach (Cover cover in covers.Covers)
                                {
                                    string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["constr2"].ConnectionString;
                                    string query = @"
SELECT CAST(Endorsement_Rate AS FLOAT) AS Endorsement_Rate_Float 
FROM [ABHIESBUtility].[dbo].[PACIBFLRateChart] 
WHERE Cover_Names = @CoverName 
  AND @Age BETWEEN Age_band_From AND Age_band_To 
  AND Category_Name = @GroupID";

                                    float rate = 0;

                                    using (SqlConnection constr = new SqlConnection(connectionString))
                                    {
                                        constr.Open();
                                        using (SqlCommand command = new SqlCommand(query, constr))
                                        {
                                            command.Parameters.AddWithValue("@CoverName", cover.CoverName);
                                            command.Parameters.AddWithValue("@Age", age);
                                            // The second policy's category text, so its covers are
                                            // looked up under its own group.
                                            command.Parameters.AddWithValue("@GroupID", GHIGroupID1);

                                            using (SqlDataReader reader = command.ExecuteReader())
                                            {
                                                if (reader.Read())
                                                {
                                                    string rateStr = reader["Endorsement_Rate_Float"].ToString();
                                                    rate = float.Parse(rateStr);
                                                }
                                            }
                                        }
                                    }

                                    // Adds to the same running total that the first policy's
                                    // covers use.
                                    ratedPremium = ratedPremium + (rate * float.Parse(cover.CoverSI) / 1000);
                                }

                            }

                            h.CoversDetails = c;
                        }
                    }

                    // Holds the two computed covers for this member's third-request copy.
                    List<CoversDetails1> c2 = new List<CoversDetails1>();

                    CoversDetails1 cd1 = new CoversDetails1();
                    CoversDetails1 cd2 = new CoversDetails1();

                    // GST of 18 percent on this member's added premium only. If ratedPremium rose
                    // from 0 to 500 for this member, gst is 90 and the total becomes 590. A member
                    // with no rated covers adds 0.
                    float gst = (((ratedPremium - ratedPremiumBefore) * 18) / 100);

                    ratedPremium = ratedPremium + gst;

                    // The first receipt's amount less 300.9, worked out in double and turned back
                    // into text. The same input is used for every member while ratedPremium keeps
                    // growing, so totalPremium falls with each rated member.
                    string collectionAmount = (float.Parse(multiGHIReq.ReceiptCreation[0].collectionAmount)-300.9).ToString();
                    // Example: a collectionAmount of 2000 less 300.9 gives 1699.1. Subtracting a
                    // ratedPremium of 590 gives a totalPremium of 1109.1.
                    totalPremium = (float.Parse(collectionAmount) - ratedPremium).ToString();
                    // Takes the 18 percent GST out of totalPremium: 1109.1 × 100 ÷ 118 is about
                    // 939.92, and GSTValue, the difference, is about 169.2. GSTValue is a ref
                    // output, overwritten for each member.
                    netPremium = (((100 * (float.Parse(totalPremium))) / 118).ToString());
                    GSTValue=((float.Parse(totalPremium))-(float.Parse(netPremium))).ToString();
                    // Net premium is split 75/25, so 939.92 gives about 704.94 and 234.98.
                    cscPremium = (float.Parse(netPremium) * 0.75).ToString();
                    hscPremium = (float.Parse(netPremium) * 0.25).ToString();
                    // Each share is turned into a sum insured using fixed divisors per 1000.
                    // 704.94 × 1000 ÷ 12.5 is about 56395, and 234.98 × 1000 ÷ 85 is about 2764.5.
                    // The values pass through ToString and float.Parse at each step, so they are
                    // stored unrounded, with float precision.
                    string cscSI = (float.Parse(cscPremium) * 1000 / 12.5).ToString();
                    string hscSI = (float.Parse(hscPremium) * 1000 / 85).ToString();
                    // The two cover names are fixed literals. The member's incoming covers are not
                    // used for the third request.
                    cd1.CoverName = "CANCERSEC";
                    cd1.CoverSI = cscSI;
                    cd2.CoverName = "HEARTSEC";
                    cd2.CoverSI = hscSI;
                    c2.Add(cd1);
                    c2.Add(cd2);
                    // These ref outputs are overwritten for each member, so the caller sees the
                    // figures from the last member processed.
                    CSC_SI = cscSI;
                    HSC_SI = hscSI;
                    Net_Premium = netPremium;
                    Final_Premium = totalPremium;
                    // The cross-sale reference returned is the one copied into the first policy
                    // request.
                    crosssale = policyCreationRequest1.CrossSaleReferenceNumber;

                    i.CoversDetails = c2;

                    // Adding to clist, gmlist and hlist in the same pass keeps the three lists
                    // aligned by member.
                    clist.Add(i);

                    gmlist.Add(g);
                    hlist.Add(h);



                }

                // Member lists are attached after the loop. An exception inside it leaves all
                // three targets' MemObj as they were.
                memObj1.Member = gmlist;
                memObj2.Member = hlist;
                memObj3.Member = clist;
               

                telviMex_GHI1.MemObj = memObj1;
                telviMex_GHI2.MemObj = memObj2;
                telviMex_GHI3.MemObj = memObj3;

                string amount1 = string.Empty;
                string amount2 = string.Empty;
                string amount3 = string.Empty;

                // Amounts for this pair. The rated premium with GST, rounded to a whole number,
                // goes to the request that carried 3-62-24-0000052-000. 301 goes to the other
                // request, and the rounded totalPremium goes to the third. With the example above,
                // that gives 590, 301 and 1109. All three receipts copy the other fields of
                // ReceiptCreation[0].
                if (GHIPolicyNumber == "3-62-24-0000052-000" && GHIPolicyNumber1 == "3-74-24-0000010-000")
                {
                    // ratedPremium is formatted, reparsed as double and rounded. Math.Round's
                    // default rounds halves to even, so 1108.5 becomes 1108 and 1109.5 becomes
                    // 1110.
                    amount1 = ((int)Math.Round(double.Parse(ratedPremium.ToString()))).ToString();
                    amount2 = "301";
                    // totalPremium is the value from the last member, rounded the same way.
                    amount3 =((int)Math.Round(double.Parse(totalPremium))).ToString();
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation1.collectionAmount = amount1;
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    // All three receipts keep receipt 0's instrument number unchanged.
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    // The fixed 301 for the request that held 3-74-24-0000010-000.
                    receiptCreation2.collectionAmount = amount2;
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation3.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation3.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation3.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation3.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation3.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation3.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation3.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation3.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation3.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    // The third receipt carries the rounded remaining premium.
                    receiptCreation3.collectionAmount = amount3;
                    receiptCreation3.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation3.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation3.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation3.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation3.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation3.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation3.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation3.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation3.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation3.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation3.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation3.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation3.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation3.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation3.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;
                    
                }
                else if (GHIPolicyNumber1 == "3-62-24-0000052-000" && GHIPolicyNumber == "3-74-24-0000010-000")
                {
                    // Mirror branch: the rated amount and the fixed 301 swap places, and the third
                    // receipt still takes the rounded totalPremium.
                    amount2 = ((int)Math.Round(double.Parse(ratedPremium.ToString()))).ToString();
                    amount1 = "301";
                    amount3 = ((int)Math.Round(double.Parse(totalPremium))).ToString();
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation1.collectionAmount = amount1;
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation2.collectionAmount = amount2;
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    receiptCreation3.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation3.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation3.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation3.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation3.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation3.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation3.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation3.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation3.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation3.collectionAmount = amount3;
                    receiptCreation3.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation3.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation3.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation3.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation3.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation3.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation3.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation3.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation3.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation3.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation3.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation3.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation3.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation3.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation3.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                }
                else
                {
                    // Any other pair: receipts map by position, as in map1, with amounts
                    // unchanged. This needs two incoming receipts. receiptCreation3 keeps the
                    // object created at the start of the method, with no fields copied.
                    receiptCreation1.officeLocation = multiGHIReq.ReceiptCreation[0].officeLocation;
                    receiptCreation1.modeOfEntry = multiGHIReq.ReceiptCreation[0].modeOfEntry;
                    receiptCreation1.cdAcNo = multiGHIReq.ReceiptCreation[0].cdAcNo;
                    receiptCreation1.bgAcNo = multiGHIReq.ReceiptCreation[0].bgAcNo;
                    receiptCreation1.expiryDate = multiGHIReq.ReceiptCreation[0].expiryDate;
                    receiptCreation1.payerType = multiGHIReq.ReceiptCreation[0].payerType;
                    receiptCreation1.payerCode = multiGHIReq.ReceiptCreation[0].payerCode;
                    receiptCreation1.paymentBy = multiGHIReq.ReceiptCreation[0].paymentBy;
                    receiptCreation1.paymentByName = multiGHIReq.ReceiptCreation[0].paymentByName;
                    receiptCreation1.collectionAmount = multiGHIReq.ReceiptCreation[0].collectionAmount;
                    receiptCreation1.collectionRcvdDate = multiGHIReq.ReceiptCreation[0].collectionRcvdDate;
                    receiptCreation1.collectionMode = multiGHIReq.ReceiptCreation[0].collectionMode;
                    receiptCreation1.remarks = multiGHIReq.ReceiptCreation[0].remarks;
                    receiptCreation1.instrumentNumber = multiGHIReq.ReceiptCreation[0].instrumentNumber;
                    receiptCreation1.instrumentDate = multiGHIReq.ReceiptCreation[0].instrumentDate;
                    receiptCreation1.bankName = multiGHIReq.ReceiptCreation[0].bankName;
                    receiptCreation1.branchName = multiGHIReq.ReceiptCreation[0].branchName;
                    receiptCreation1.bankLocation = multiGHIReq.ReceiptCreation[0].bankLocation;
                    receiptCreation1.micrNo = multiGHIReq.ReceiptCreation[0].micrNo;
                    receiptCreation1.chequeType = multiGHIReq.ReceiptCreation[0].chequeType;
                    receiptCreation1.ifscCode = multiGHIReq.ReceiptCreation[0].ifscCode;
                    receiptCreation1.PaymentGatewayName = multiGHIReq.ReceiptCreation[0].PaymentGatewayName;
                    receiptCreation1.TerminalID = multiGHIReq.ReceiptCreation[0].TerminalID;
                    receiptCreation1.CardNo = multiGHIReq.ReceiptCreation[0].CardNo;
                    receiptCreation1.paymentByRelationship = multiGHIReq.ReceiptCreation[0].paymentByRelationship;

                    // The second receipt is read from ReceiptCreation[1]. A one-item collection
                    // throws at this point.
                    receiptCreation2.officeLocation = multiGHIReq.ReceiptCreation[1].officeLocation;
                    receiptCreation2.modeOfEntry = multiGHIReq.ReceiptCreation[1].modeOfEntry;
                    receiptCreation2.cdAcNo = multiGHIReq.ReceiptCreation[1].cdAcNo;
                    receiptCreation2.bgAcNo = multiGHIReq.ReceiptCreation[1].bgAcNo;
                    receiptCreation2.expiryDate = multiGHIReq.ReceiptCreation[1].expiryDate;
                    receiptCreation2.payerType = multiGHIReq.ReceiptCreation[1].payerType;
                    receiptCreation2.payerCode = multiGHIReq.ReceiptCreation[1].payerCode;
                    receiptCreation2.paymentBy = multiGHIReq.ReceiptCreation[1].paymentBy;
                    receiptCreation2.paymentByName = multiGHIReq.ReceiptCreation[1].paymentByName;
                    receiptCreation2.collectionAmount = multiGHIReq.ReceiptCreation[1].collectionAmount;
                    receiptCreation2.collectionRcvdDate = multiGHIReq.ReceiptCreation[1].collectionRcvdDate;
                    receiptCreation2.collectionMode = multiGHIReq.ReceiptCreation[1].collectionMode;
                    receiptCreation2.remarks = multiGHIReq.ReceiptCreation[1].remarks;
                    receiptCreation2.instrumentNumber = multiGHIReq.ReceiptCreation[1].instrumentNumber;
                    receiptCreation2.instrumentDate = multiGHIReq.ReceiptCreation[1].instrumentDate;
                    receiptCreation2.bankName = multiGHIReq.ReceiptCreation[1].bankName;
                    receiptCreation2.branchName = multiGHIReq.ReceiptCreation[1].branchName;
                    receiptCreation2.bankLocation = multiGHIReq.ReceiptCreation[1].bankLocation;
                    receiptCreation2.micrNo = multiGHIReq.ReceiptCreation[1].micrNo;
                    receiptCreation2.chequeType = multiGHIReq.ReceiptCreation[1].chequeType;
                    receiptCreation2.ifscCode = multiGHIReq.ReceiptCreation[1].ifscCode;
                    receiptCreation2.PaymentGatewayName = multiGHIReq.ReceiptCreation[1].PaymentGatewayName;
                    receiptCreation2.TerminalID = multiGHIReq.ReceiptCreation[1].TerminalID;
                    receiptCreation2.CardNo = multiGHIReq.ReceiptCreation[1].CardNo;
                    receiptCreation2.paymentByRelationship = multiGHIReq.ReceiptCreation[1].paymentByRelationship;
                }


                // All three receipts are attached only after the branch has settled their amounts.
                telviMex_GHI1.ReceiptCreation = receiptCreation1;
                telviMex_GHI3.ReceiptCreation = receiptCreation3;
                telviMex_GHI2.ReceiptCreation = receiptCreation2;






                // true is the only value returned. Failures leave through the rethrow below.
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows the original exception with its stack trace. That includes database,
                // parsing and configuration errors raised while rating covers.
                throw;
            }
        }
        //--->TELVIMEX CASE
    }
}
