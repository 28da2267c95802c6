/*
 * Implements a WCF REST service that takes JSON quote and policy requests, splits each one into
 * two or three downstream requests through Mapping, posts them with APIRequest to a URL read from
 * app settings, and returns the combined replies. The three Message-returning operations follow
 * one pattern: serialize the incoming request, log it with sp_TPA_InsertServiceLog to get a log
 * id, call the downstream API, then store the combined reply under that id with SP_UpdateLogs.
 * GroupQQ instead validates fields, calls a quick-quote URL, and returns a typed QQRESPONSE. An
 * exception inside each try block comes back to the caller as a response and is not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using System.Web.Caching;
using System.Web.Script.Serialization;
using System.Configuration;
using System.Data.SqlClient;

namespace BrasaVik
{
    /// <summary>
    /// Holds no fields; each operation creates its own DAL, Mapping and APIRequest, so calls share
    /// no state.
    /// </summary>
    public class Service1 : IService1
    {
        /// <summary>
        /// Maps one request into two TELVIMEX_GHI bodies with Mapping.map and posts both to the
        /// same TELVIMEX_GHI_Url. The reply is the two raw replies joined as a JSON array, so
        /// replies {a} and {b} become [{a},{b}].
        /// </summary>
        public System.ServiceModel.Channels.Message MultiGHI(MultiGHIReq Req1)
        {
            DAL dal = new DAL();
            Hashtable hshtableRequest = new Hashtable();
            string jsonString = string.Empty;
            string jsonString_GHI = string.Empty;
            string jsonString_KGLI = string.Empty;
            string sapRespons = string.Empty;
            string sapRespons1 = string.Empty;
            Mapping mapping = new Mapping();
            TELVIMEX_GHI Req_GHI = new TELVIMEX_GHI();
            TELVIMEX_GHI Req_KGLI = new TELVIMEX_GHI();
            APIRequest apiRequest = new APIRequest();
            string url = ConfigurationManager.AppSettings["TELVIMEX_GHI_Url"];
            try
            {
                // The incoming request is serialized before mapping, so the log stores what the
                // caller sent rather than the mapped bodies.
                jsonString = new JavaScriptSerializer().Serialize(Req1);
                mapping.map(Req1, ref Req_GHI, ref Req_KGLI);
                jsonString_GHI = new JavaScriptSerializer().Serialize(Req_GHI);
                jsonString_KGLI = new JavaScriptSerializer().Serialize(Req_KGLI);

                hshtableRequest.Clear();
                // HttpContext.Current is null in WCF unless ASP.NET compatibility is enabled;
                // without it this line throws and the catch returns the error text.
                hshtableRequest.Add("@RequestUri", HttpContext.Current.Request.Url.ToString());
                hshtableRequest.Add("@RequestMessage", jsonString);


                // The id returned by the insert procedure is the key that SP_UpdateLogs uses later
                // to attach the response to the same log entry.
                int logId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", hshtableRequest);
                // The two calls run one after the other, and the replies are spliced together as
                // text. Each reply must already be valid JSON for the resulting array to parse.
                apiRequest.callApi(url, jsonString_GHI, ref sapRespons);
                apiRequest.callApi(url, jsonString_KGLI, ref sapRespons1);
                sapRespons = "[" + sapRespons + "," + sapRespons1 + "]";
                // Clearing the table first keeps the request keys out of the update call's
                // parameters.
                hshtableRequest.Clear();
                hshtableRequest.Add("@Id", logId);
                hshtableRequest.Add("@ResMessage", sapRespons);
                dal.execute_sprc("SP_UpdateLogs", hshtableRequest);
                // CreateTextResponse writes the string unchanged with a JSON content type. This
                // bypasses WCF's serializer, so the hand-built array is not quoted a second time.
                var response = WebOperationContext.Current.CreateTextResponse(sapRespons, "application/json; charset=utf-8", Encoding.UTF8);
                return response;

            }
            catch (Exception ex)
            {
                // On failure the exception message is serialized as a JSON string, so the caller
                // gets quoted text instead of an array. The log entry, if one was created, keeps
                // no response.
                sapRespons = new JavaScriptSerializer().Serialize(ex.Message);
                var response = WebOperationContext.Current.CreateTextResponse(sapRespons, "application/json; charset=utf-8", Encoding.UTF8);
                return response;
            }
        }
        /// <summary>
        /// Follows the same flow as MultiGHI but uses Mapping.map1 and appends a third object that
        /// carries the combined gross premium.
        /// </summary>
        public Message CombiGroup(MultiGHIReq1 Req1)
        {
            DAL dal = new DAL();
            Hashtable hshtableRequest = new Hashtable();
            string jsonString = string.Empty;
            string jsonString_GHI = string.Empty;
            string jsonString_KGLI = string.Empty;
            string sapRespons = string.Empty;
            string sapRespons1 = string.Empty;
            Mapping mapping = new Mapping();
            TELVIMEX_GHI Req_GHI = new TELVIMEX_GHI();
            TELVIMEX_GHI Req_KGLI = new TELVIMEX_GHI();
            APIRequest apiRequest = new APIRequest();
            string url = ConfigurationManager.AppSettings["TELVIMEX_GHI_Url"];
            try
            {
                jsonString = new JavaScriptSerializer().Serialize(Req1);
                mapping.map1(Req1, ref Req_GHI, ref Req_KGLI);
                jsonString_GHI = new JavaScriptSerializer().Serialize(Req_GHI);
                jsonString_KGLI = new JavaScriptSerializer().Serialize(Req_KGLI);

                hshtableRequest.Clear();
                hshtableRequest.Add("@RequestUri", HttpContext.Current.Request.Url.ToString());
                hshtableRequest.Add("@RequestMessage", jsonString);

                int logId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", hshtableRequest);
                apiRequest.callApi(url, jsonString_GHI, ref sapRespons);
                apiRequest.callApi(url, jsonString_KGLI, ref sapRespons1);

                // The gross total is the sum of both mapped collectionAmount values, parsed with
                // the current culture. For example, 1200.5 and 800 give "2000.5". A null or
                // non-numeric amount throws and goes to the catch block.
                string val3 = (float.Parse(Req_GHI.ReceiptCreation.collectionAmount) + float.Parse(Req_KGLI.ReceiptCreation.collectionAmount)).ToString();
                // Base and GST totals are written as empty strings, and only CombinedGrossPremium
                // carries a value. The JSON is built by concatenation, so val3 is inserted without
                // escaping.
                string FinalPremium = "{ \"FinalPremium\": { \"CombinedBasePremium\": \"" + "" + "\", \"CombinedGSTPremium\": \"" + "" + "\",\"CombinedGrossPremium\": \"" + val3 + "\"}}";


                // The array order is first reply, second reply, then the totals object; callers
                // that read by position depend on this order.
                sapRespons = "[" + sapRespons + "," + sapRespons1 + "," + FinalPremium + "]";

                hshtableRequest.Clear();
                hshtableRequest.Add("@Id", logId);
                hshtableRequest.Add("@ResMessage", sapRespons);
                dal.execute_sprc("SP_UpdateLogs", hshtableRequest);

                var response = WebOperationContext.Current.CreateTextResponse(sapRespons, "application/json; charset=utf-8", Encoding.UTF8);
                return response;

            }
            catch (Exception ex)
            {
                sapRespons = new JavaScriptSerializer().Serialize(ex.Message);
                var response = WebOperationContext.Current.CreateTextResponse(sapRespons, "application/json; charset=utf-8", Encoding.UTF8);
                return response;
            }
        }
        /// <summary>
        /// Validates a group quick quote covering two policies and calls GroupQuickQuote_Url once
        /// for each policy that passes. On the success path it returns a QQRESPONSE whose error and
        /// policy lists each hold two entries: index 0 for Policies[0] and index 1 for Policies[1].
        /// The response also carries the summed premiums.
        /// </summary>
        public QQRESPONSE GroupQQ(GroupQuickQuote Req1)
        {
            DAL dal = new DAL();
            Hashtable hshtableRequest = new Hashtable();
            string jsonString = string.Empty;
            string jsonString_GHI = string.Empty;
            string jsonString_KGLI = string.Empty;
            string sapRespons = string.Empty;
            string sapRespons1 = string.Empty;
            Mapping mapping = new Mapping();
            QuickQUoteReq Req_GHI = new QuickQUoteReq();
            QuickQUoteReq Req_KGLI = new QuickQUoteReq();
            string url = ConfigurationManager.AppSettings["GroupQuickQuote_Url"];
            APIRequest apiRequest = new APIRequest();
            QQRESPONSE Req_R = new QQRESPONSE();
            // objEr and pDet belong to the first policy, objEr1 and pDet1 to the second. Each pair
            // stays as created when its policy is not quoted.
            ErrorObj objEr = new ErrorObj();
            ErrorObj objEr1 = new ErrorObj();
            PolicyDtl pDet = new PolicyDtl();
            PolicyDtl pDet1 = new PolicyDtl();
            
                
                try
            {
                jsonString = new JavaScriptSerializer().Serialize(Req1);
                // Counts every null or empty member field across all members instead of stopping
                // at the first one, but only whether the total is zero is used. A null MemObj or
                // Member list throws into the catch block.
                int missingFields = 0;
                foreach (MemberQQ member in Req1.MemObj.Member)
                {

                    if (member.MemberNo == null || member.MemberNo.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.Gender == null || member.Gender.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.DateOfBirth == null || member.DateOfBirth.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.Relation_Code == null || member.Relation_Code.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.occupation == null || member.occupation.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.SumInsured == null || member.SumInsured.Length == 0)
                    {
                        missingFields++;
                    }
                    if (member.PrimaryMember == null || member.PrimaryMember.Length == 0)
                    {
                        missingFields++;
                    }


                }
                // Checks run in order: source name, then member fields, then the fields of each
                // policy. A missing source name or member field fails both policies with the same
                // 400 message, and no API call is made.
                if (Req1.PolicyCreationRequest.Source_Name == null || Req1.PolicyCreationRequest.Source_Name == "")
                {
                    objEr.ErrorMessage = "SourceName is Mandatory";
                    objEr.ErrorNumber = "400";
                    objEr1.ErrorMessage = "SourceName is Mandatory";
                    objEr1.ErrorNumber = "400";
                }
                else if (missingFields != 0)
                {
                    objEr.ErrorMessage = "MemberDeatils are Mandatory";
                    objEr.ErrorNumber = "400";
                    objEr1.ErrorMessage = "MemberDeatils are Mandatory";
                    objEr1.ErrorNumber = "400";

                }
                else
                {
                    // The Policies[0] fields are checked one at a time, and only the first missing
                    // field is reported. An empty Policies list throws here, and a list with one
                    // entry throws at the Policies[1] check below; both cases land in the catch
                    // block.
                    if(Req1.PolicyCreationRequest.Policies[0].MasterPolicyNumber == null || Req1.PolicyCreationRequest.Policies[0].MasterPolicyNumber == "")
                    {
                        objEr.ErrorMessage = "Master Policy Number is Mandatory";
                        objEr.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[0].GroupID == null || Req1.PolicyCreationRequest.Policies[0].GroupID == "")
                    {
                        objEr.ErrorMessage = "GroupID is Mandatory";
                        objEr.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[0].PlanCode == null || Req1.PolicyCreationRequest.Policies[0].PlanCode == "")
                    {
                        objEr.ErrorMessage = "PlanCode is Mandatory";
                        objEr.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[0].Product_Code == null || Req1.PolicyCreationRequest.Policies[0].Product_Code == "")
                    {
                        objEr.ErrorMessage = "Product_code is Mandatory";
                        objEr.ErrorNumber = "400";
                    }                    
                    else if (Req1.PolicyCreationRequest.Policies[0].SumInsured == null || Req1.PolicyCreationRequest.Policies[0].SumInsured == "")
                    {
                        objEr.ErrorMessage = "SumInsured is Mandatory";
                        objEr.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[0].policyNo == null || Req1.PolicyCreationRequest.Policies[0].policyNo == "")
                    {
                        objEr.ErrorMessage = "policyNo is Mandatory";
                        objEr.ErrorNumber = "400";
                    }
                    
                    else
                    {
                        // mapQQ fills both Req_GHI and Req_KGLI from the whole request, but only
                        // Req_GHI is sent here. MapRes then copies the reply's error and policy
                        // details into objEr and pDet.
                        mapping.mapQQ(Req1, ref Req_GHI, ref Req_KGLI);
                        jsonString_GHI = new JavaScriptSerializer().Serialize(Req_GHI);
                        apiRequest.callApi(url, jsonString_GHI, ref sapRespons);

                        // A reply that does not deserialize throws, which ends the whole operation
                        // in the catch block before the second policy is handled.
                        GroupQQResponse groupQQResponse = new JavaScriptSerializer().Deserialize<GroupQQResponse>(sapRespons);
                        mapping.MapRes(groupQQResponse, ref objEr, ref pDet);
                    }

                    // The second policy is validated on its own, so one policy can be quoted while
                    // the other reports an error.
                    if (Req1.PolicyCreationRequest.Policies[1].MasterPolicyNumber == null || Req1.PolicyCreationRequest.Policies[1].MasterPolicyNumber == "")
                    {
                        objEr1.ErrorMessage = "Master Policy Number is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[1].GroupID == null || Req1.PolicyCreationRequest.Policies[1].GroupID == "")
                    {
                        objEr1.ErrorMessage = "GroupID is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[1].PlanCode == null || Req1.PolicyCreationRequest.Policies[1].PlanCode == "")
                    {
                        objEr1.ErrorMessage = "PlanCode is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[1].Product_Code == null || Req1.PolicyCreationRequest.Policies[1].Product_Code == "")
                    {
                        objEr1.ErrorMessage = "Product_code is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[1].SumInsured == null || Req1.PolicyCreationRequest.Policies[1].SumInsured == "")
                    {
                        objEr1.ErrorMessage = "SumInsured is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else if (Req1.PolicyCreationRequest.Policies[1].policyNo == null || Req1.PolicyCreationRequest.Policies[1].policyNo == "")
                    {
                        objEr1.ErrorMessage = "policyNo is Mandatory";
                        objEr1.ErrorNumber = "400";
                    }
                    else
                    {
                        // mapQQ runs again even when it already ran for the first policy,
                        // rebuilding both bodies before Req_KGLI is sent.
                        mapping.mapQQ(Req1, ref Req_GHI, ref Req_KGLI);
                        jsonString_KGLI = new JavaScriptSerializer().Serialize(Req_KGLI);
                        apiRequest.callApi(url, jsonString_KGLI, ref sapRespons1);


                        GroupQQResponse groupQQResponse1 = new JavaScriptSerializer().Deserialize<GroupQQResponse>(sapRespons1);
                        mapping.MapRes(groupQQResponse1, ref objEr1, ref pDet1);
                    }
                    
                }
                // The lists are built in a fixed order, first policy then second, matching
                // Policies[0] and Policies[1].
                List<ErrorObj> errorObjList = new List<ErrorObj>();
                errorObjList.Add(objEr);
                errorObjList.Add(objEr1);

                List<PolicyDtl> polDtl = new List<PolicyDtl>();
                polDtl.Add(pDet);
                polDtl.Add(pDet1);
                Req_R.policyDtls = polDtl;
                Req_R.errorObj = errorObjList;
                Premium1 fP = new Premium1();
                // Each total is the sum of the two policies' values; for example, BasePremium
                // "1000" and "500" give "1500". If a value does not parse, float.Parse throws. By
                // then errorObj is already set, so the catch keeps those errors and premium stays
                // unset.
                fP.BasePremium = (float.Parse(pDet.BasePremium) + float.Parse(pDet1.BasePremium)).ToString();
                fP.NetPremium = (float.Parse(pDet.NetPremium) + float.Parse(pDet1.NetPremium)).ToString();
                fP.TotalGrossPremium = (float.Parse(pDet.GrossPremium) + float.Parse(pDet1.GrossPremium)).ToString();
                fP.TotalGST = (float.Parse(pDet.GST) + float.Parse(pDet1.GST)).ToString();

                Req_R.premium = fP;


                return Req_R;
            }
            catch (Exception ex)
            {
                List<ErrorObj> errorObjList = new List<ErrorObj>();
                List<PolicyDtl> polDtl = new List<PolicyDtl>();
                objEr = new ErrorObj();
                objEr1 = new ErrorObj();
                objEr.ErrorMessage = ex.Message;
                objEr.ErrorNumber = "";
                objEr1.ErrorMessage = ex.Message;
                objEr1.ErrorNumber = "";
                errorObjList.Add(objEr);
                errorObjList.Add(objEr1);
                      
                // errorObj is replaced only while it is still null. An exception thrown after the
                // lists were assigned therefore returns the earlier validation or mapping errors,
                // not the exception message.
                if (Req_R.errorObj == null)
                {
                    Req_R.errorObj = errorObjList;
                }

                return Req_R;
            }
        }
        /// <summary>
        /// Maps one request into three TELVIMEX_GHI bodies, plus premium, age and category values,
        /// through map1TELVIMEX. It rejects members whose age is over their category's limit.
        /// Otherwise it posts all three bodies, records a detail row for the third, and returns the
        /// first two replies with a combined total.
        /// </summary>
        public System.ServiceModel.Channels.Message CombiGroupTELVIMEX(MultiGHIReq1 Req1)
        {
            DAL dal = new DAL();
            Hashtable hshtableRequest = new Hashtable();
            string jsonString = string.Empty;
            string jsonString_GHI = string.Empty;
            string jsonString_KGLI = string.Empty;
            string jsonString_4TH = string.Empty;
            string sapRespons = string.Empty;
            string sapRespons1 = string.Empty;
            string partialResponse = string.Empty;
            string sapRespons00 = string.Empty;
            Mapping mapping = new Mapping();
            TELVIMEX_GHI Req_GHI = new TELVIMEX_GHI();
            TELVIMEX_GHI Req_KGLI = new TELVIMEX_GHI();
            TELVIMEX_GHI Req_4TH = new TELVIMEX_GHI();
            APIRequest apiRequest = new APIRequest();
            string url = ConfigurationManager.AppSettings["TELVIMEX_GHI_Url"];
            try
            {

                string CSC_SI = string.Empty;
                string HSC_SI = string.Empty;
                string Net_Premium = string.Empty;
                string Final_Premium = string.Empty;
                string GSTPremium = string.Empty;
                string crosssale = string.Empty;


                jsonString = new JavaScriptSerializer().Serialize(Req1);
                string GroupID_4TH = string.Empty;
                int age = 0;
                // map1TELVIMEX returns through its ref arguments the values later written to the
                // detail table, plus the age and GroupID_4TH used by the age check.
                mapping.map1TELVIMEX(Req1, ref Req_GHI, ref Req_KGLI, ref Req_4TH, ref CSC_SI, ref HSC_SI, ref Net_Premium, ref Final_Premium, ref GSTPremium, ref crosssale, ref age, ref GroupID_4TH);
                jsonString_GHI = new JavaScriptSerializer().Serialize(Req_GHI);
                jsonString_KGLI = new JavaScriptSerializer().Serialize(Req_KGLI);
                jsonString_4TH = new JavaScriptSerializer().Serialize(Req_4TH);


                hshtableRequest.Clear();
                hshtableRequest.Add("@RequestUri", HttpContext.Current.Request.Url.ToString());
                hshtableRequest.Add("@RequestMessage", jsonString);

                // The request is logged before the age check, so rejected requests are still
                // recorded and later updated with the fixed reply.
                int logId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", hshtableRequest);

                // Categories 1 to 5 accept ages up to 65, and categories 6 to 10 accept ages up to
                // 70. For example, age 68 is rejected in "CATEGORY 3" and accepted in "CATEGORY
                // 7". Any other GroupID_4TH value skips the check, and the comparison is exact and
                // case-sensitive.
                if ((GroupID_4TH == "CATEGORY 1" || GroupID_4TH == "CATEGORY 2" || GroupID_4TH == "CATEGORY 3"
                    || GroupID_4TH == "CATEGORY 4" || GroupID_4TH == "CATEGORY 5") && (age > 65))
                {
                    // The rejection reply is a fixed JSON array with the same shape as the success
                    // reply: two error entries with empty policy details, followed by an empty
                    // FinalPremium object. No downstream call is made.
                    partialResponse = "[{\"errorObj\":{\"ErrorNumber\":\"\",\"ErrorMessage\":\"Age of Member is not in specifies age band for this specific Category\"},\"policyDtls\":{\"QuotationNumber\":\"\",\"CertificateNumber\":\"\",\"ClientID\":\"\",\"ProductName\":\"\",\"ProductCode\":\"\",\"LineOfBusiness\":\"\",\"startDate\":\"\",\"EndDate\":\"\",\"ProposalNumber\":\"\",\"PolicyStatus\":\"\",\"Tenure\":\"\",\"CrossSaleReferenceNumber\":\"\"},\"premium\":null,\"receiptObj\":{\"ReceiptNumber\":null,\"ReceiptAmount\":null}},{\"errorObj\":{\"ErrorNumber\":\"\",\"ErrorMessage\":\"Age of Member is not in specifies age band for this specific Category\"},\"policyDtls\":{\"QuotationNumber\":\"\",\"CertificateNumber\":\"\",\"ClientID\":\"\",\"ProductName\":\"\",\"ProductCode\":\"\",\"LineOfBusiness\":\"\",\"startDate\":\"\",\"EndDate\":\"\",\"ProposalNumber\":\"\",\"PolicyStatus\":\"\",\"Tenure\":\"\",\"CrossSaleReferenceNumber\":\"\"},\"premium\":null,\"receiptObj\":{\"ReceiptNumber\":null,\"ReceiptAmount\":null}},{ \"FinalPremium\": { \"CombinedBasePremium\": \"\", \"CombinedGSTPremium\": \"\",\"CombinedGrossPremium\": \"\"}}]";
                }
                else if ((GroupID_4TH == "CATEGORY 6" || GroupID_4TH == "CATEGORY 7" || GroupID_4TH == "CATEGORY 8"
                    || GroupID_4TH == "CATEGORY 9" || GroupID_4TH == "CATEGORY 10") && (age > 70))
                {
                    partialResponse = "[{\"errorObj\":{\"ErrorNumber\":\"\",\"ErrorMessage\":\"Age of Member is not in specifies age band for this specific Category\"},\"policyDtls\":{\"QuotationNumber\":\"\",\"CertificateNumber\":\"\",\"ClientID\":\"\",\"ProductName\":\"\",\"ProductCode\":\"\",\"LineOfBusiness\":\"\",\"startDate\":\"\",\"EndDate\":\"\",\"ProposalNumber\":\"\",\"PolicyStatus\":\"\",\"Tenure\":\"\",\"CrossSaleReferenceNumber\":\"\"},\"premium\":null,\"receiptObj\":{\"ReceiptNumber\":null,\"ReceiptAmount\":null}},{\"errorObj\":{\"ErrorNumber\":\"\",\"ErrorMessage\":\"Age of Member is not in specifies age band for this specific Category\"},\"policyDtls\":{\"QuotationNumber\":\"\",\"CertificateNumber\":\"\",\"ClientID\":\"\",\"ProductName\":\"\",\"ProductCode\":\"\",\"LineOfBusiness\":\"\",\"startDate\":\"\",\"EndDate\":\"\",\"ProposalNumber\":\"\",\"PolicyStatus\":\"\",\"Tenure\":\"\",\"CrossSaleReferenceNumber\":\"\"},\"premium\":null,\"receiptObj\":{\"ReceiptNumber\":null,\"ReceiptAmount\":null}},{ \"FinalPremium\": { \"CombinedBasePremium\": \"\", \"CombinedGSTPremium\": \"\",\"CombinedGrossPremium\": \"\"}}]";
                }
                else
                {
                    apiRequest.callApi(url, jsonString_GHI, ref sapRespons);
                    // The calls run in sequence with a two-second pause after each of the first
                    // two, so this branch takes at least four seconds plus three round trips.
                    System.Threading.Thread.Sleep(2000);
                    apiRequest.callApi(url, jsonString_KGLI, ref sapRespons1);
                    System.Threading.Thread.Sleep(2000);
                    apiRequest.callApi(url, jsonString_4TH, ref sapRespons00);
                    // Only the third reply is parsed, to take its CertificateNumber for the detail
                    // row. A reply without policyDtls throws, and the caller then gets the error
                    // text.
                    TELVIMEXRes resT4 = new JavaScriptSerializer().Deserialize<TELVIMEXRes>(sapRespons00);
                    string CRN4Th = resT4.policyDtls.CertificateNumber;
                    // MPN4th is a fixed literal stored as the master policy number.
                    string MPN4th = ("3-74-24-0000016-000");
                    // GSTPremium is split evenly into SGST and CGST; for example, "180" gives "90"
                    // for each, while the full amount goes into the IGST column.
                    String SGST = (float.Parse(GSTPremium) / 2).ToString();
                    String CGST = (float.Parse(GSTPremium) / 2).ToString();
                    DateTime utcNow = DateTime.UtcNow;
                    // The date is taken in India Standard Time and formatted as yyyy-MM-dd.
                    // FindSystemTimeZoneById uses the Windows zone id and throws if the host lacks
                    // that zone.
                    TimeZoneInfo istTimeZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                    DateTime istDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, istTimeZone);
                    string istDateOnly = istDateTime.ToString("yyyy-MM-dd");
                    string connectionString = ConfigurationManager.ConnectionStrings["constr2"].ConnectionString;
                    // Values are passed as parameters rather than concatenated into the SQL, and
                    // the same date fills both LastModifiedDate and CreationDate.
                    string query = "INSERT INTO [ABHIESBUtility].[dbo].[BFLCOIDetails] (HSC_SI, CSC_SI, netPremium,IGST,CGST,FinalPremium,PolicyNumber,MasterPolicyNumber,CRossSaleRefNo,SGST,LastModifiedDate,CreationDate) VALUES (@Value1, @Value2, @Value3,@Value4, @Value5, @Value6,@Value7, @Value8, @Value9,@Value10, @Value11, @Value12)";

                    // Insert errors are only written to the console and then swallowed, so the
                    // caller still gets the API replies even when the detail row is not saved.
                    try
                    {
                        // Open the connection

                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();

                            // Create a command object with the SQL query and connection
                            using (SqlCommand command = new SqlCommand(query, connection))
                            {
                                // Add parameters to the command for each value
                                command.Parameters.AddWithValue("@Value1", HSC_SI);
                                command.Parameters.AddWithValue("@Value2", CSC_SI);
                                command.Parameters.AddWithValue("@Value3", Net_Premium);
                                command.Parameters.AddWithValue("@Value4", GSTPremium);
                                command.Parameters.AddWithValue("@Value5", CGST);
                                command.Parameters.AddWithValue("@Value6", Final_Premium);
                                command.Parameters.AddWithValue("@Value7", CRN4Th);
                                command.Parameters.AddWithValue("@Value8", MPN4th);
                                command.Parameters.AddWithValue("@Value9", crosssale);
                                command.Parameters.AddWithValue("@Value10", SGST);
                                command.Parameters.AddWithValue("@Value11", istDateOnly);
                                command.Parameters.AddWithValue("@Value12", istDateOnly);

                                // Execute the query
                                int rowsInserted = command.ExecuteNonQuery();

                                Console.WriteLine(String.Format("Rows inserted: {0}", rowsInserted));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error: " + ex.Message);
                    }
                    // The gross total adds all three collectionAmount values, but the reply array
                    // below carries only the first two API replies. The third reply is used only
                    // for the detail row.
                    string val3 = (float.Parse(Req_GHI.ReceiptCreation.collectionAmount) + float.Parse(Req_KGLI.ReceiptCreation.collectionAmount) + float.Parse(Req_4TH.ReceiptCreation.collectionAmount)).ToString();
                    string FinalPremium = "{ \"FinalPremium\": { \"CombinedBasePremium\": \"" + "" + "\", \"CombinedGSTPremium\": \"" + "" + "\",\"CombinedGrossPremium\": \"" + val3 + "\"}}";

                    partialResponse = "[" + sapRespons + "," + sapRespons1 + "," + FinalPremium + "]";
                }

                // Both branches reach this update, so the log holds either the fixed rejection or
                // the combined reply.
                hshtableRequest.Clear();
                hshtableRequest.Add("@Id", logId);
                hshtableRequest.Add("@ResMessage", partialResponse);
                dal.execute_sprc("SP_UpdateLogs", hshtableRequest);
                




                var response = WebOperationContext.Current.CreateTextResponse(partialResponse, "application/json; charset=utf-8", Encoding.UTF8);
                return response;
            }
            catch (Exception ex)
            {
                // Errors from mapping, logging, the API calls or parsing end here, and the log
                // entry is not updated with the error text.
                sapRespons = new JavaScriptSerializer().Serialize(ex.Message);
                var response = WebOperationContext.Current.CreateTextResponse(sapRespons, "application/json; charset=utf-8", Encoding.UTF8);
                return response;
            }
        }
    }
}
