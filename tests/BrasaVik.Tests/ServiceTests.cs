using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using Xunit;

namespace BrasaVik.Tests
{
    // Through HTTP, against the service as README's start command hosts it, with the stand-ins behind it.
    public class ServiceTests
    {
        const string Service = "http://127.0.0.1:8080/Service1.svc/";

        static object[] Post(string operation, object request, out string answer)
        {
            answer = "";
            new APIRequest().callApi(Service + operation, new JavaScriptSerializer().Serialize(request), ref answer);
            return new JavaScriptSerializer().DeserializeObject(answer) as object[];
        }

        static Dictionary<string, object> Field(object answer, string name)
        {
            return (Dictionary<string, object>)((Dictionary<string, object>)answer)[name];
        }

        static double Number(object value)
        {
            return double.Parse((string)value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void CrossSaleGHI_IssuesBothPoliciesWithThePairsAmountsAndLogsTheCall()
        {
            MultiGHIReq req = Examples.Load<MultiGHIReq>("crosssale.json");
            req.PolicyCreationRequest.CrossSaleReferenceNumber = Guid.NewGuid().ToString();
            string answer;

            object[] result = Post("CrossSaleGHI", req, out answer);

            Assert.Equal(2, result.Length);
            Assert.Equal(new object[] { "157", "118" }, result.Select(r => Field(r, "receiptObj")["ReceiptAmount"]).ToArray());
            Assert.Equal(new object[] { "5224", "6201" }, result.Select(r => Field(r, "policyDtls")["ProductCode"]).ToArray());
            Assert.All(result, r => Assert.NotEqual("", Field(r, "policyDtls")["CertificateNumber"]));
            object[] log = Examples.Query("SELECT RequestUri, ResMessage FROM [ABHIESBUtility].[dbo].[TPA_ServiceLog] WHERE RequestMessage LIKE @Ref",
                "@Ref", "%" + req.PolicyCreationRequest.CrossSaleReferenceNumber + "%").Single();
            Assert.EndsWith("/Service1.svc/CrossSaleGHI", (string)log[0]);
            Assert.Equal(answer, log[1]);
        }

        [Fact]
        public void CombiGroupTELVIMEX1_IssuesBothPoliciesAndSumsTheirAmounts()
        {
            string answer;

            object[] result = Post("CombiGroupTELVIMEX1", Examples.Load<MultiGHIReq1>("combi.json"), out answer);

            Assert.Equal(3, result.Length);
            Assert.Equal(new object[] { "1199", "301" }, result.Take(2).Select(r => Field(r, "receiptObj")["ReceiptAmount"]).ToArray());
            Assert.Equal(1500, Number(Field(result[2], "FinalPremium")["CombinedGrossPremium"]));
        }

        [Fact]
        public void CombiGroup_IssuesTheHiddenPolicyAndStoresItsCertificateAndPremium()
        {
            Examples.AddRate("AD-E2E", 18, 65, "CATEGORY 4", "0.5");
            MultiGHIReq1 req = Examples.Load<MultiGHIReq1>("combi-telvimex.json");
            req.PolicyCreationRequest.CrossSaleReferenceNumber = Guid.NewGuid().ToString();
            req.PolicyCreationRequest.Policies[0].GroupID = "GRP004";
            req.MemObj.Member.RemoveAt(1);
            req.MemObj.Member[0].CoversDetails[0].Covers.RemoveAt(1);
            req.MemObj.Member[0].CoversDetails[0].Covers[0].CoverName = "AD-E2E";
            string answer;

            object[] result = Post("CombiGroup", req, out answer);

            Assert.Equal(new object[] { "295", "301" }, result.Take(2).Select(r => Field(r, "receiptObj")["ReceiptAmount"]).ToArray());
            Assert.Equal(new object[] { "3-62-24-0002363-000", "3-74-24-0000015-000" }, result.Take(2).Select(r => ((string)Field(r, "policyDtls")["CertificateNumber"]).Substring(0, 19)).ToArray());
            Assert.Equal(295 + 301 + 904, Number(Field(result[2], "FinalPremium")["CombinedGrossPremium"]));
            object[] row = Examples.Query("SELECT PolicyNumber, MasterPolicyNumber, FinalPremium, netPremium, IGST, CGST, SGST FROM [ABHIESBUtility].[dbo].[BFLCOIDetails] WHERE CRossSaleRefNo = @Ref",
                "@Ref", req.PolicyCreationRequest.CrossSaleReferenceNumber).Single();
            Assert.StartsWith("3-74-24-0000016-000", (string)row[0]);
            Assert.Equal("3-74-24-0000016-000", row[1]);
            Assert.InRange(Number(row[2]), 904.05, 904.15);
            Assert.InRange(Number(row[3]), 766.14, 766.24);
            Assert.InRange(Number(row[5]) + Number(row[6]), Number(row[4]) - 0.01, Number(row[4]) + 0.01);
        }

        [Fact]
        public void CombiGroup_RefusesAMemberPastTheAgeBandOfTheCategory()
        {
            MultiGHIReq1 req = Examples.Load<MultiGHIReq1>("combi-telvimex.json");
            req.MemObj.Member[1].DateOfBirth = Examples.BirthDateForAge(66);
            string answer;

            object[] result = Post("CombiGroup", req, out answer);

            Assert.All(result.Take(2), r => Assert.Equal("Age of Member is not in specifies age band for this specific Category", Field(r, "errorObj")["ErrorMessage"]));
            Assert.Equal("", Field(result[2], "FinalPremium")["CombinedGrossPremium"]);
        }

        [Fact]
        public void GroupQQ_QuotesBothPoliciesAndSumsThePremium()
        {
            string answer;
            Post("GroupQQ", Examples.Load<GroupQuickQuote>("groupqq.json"), out answer);
            QQRESPONSE result = new JavaScriptSerializer().Deserialize<QQRESPONSE>(answer);

            Assert.Equal(new[] { "5224", "6201" }, result.policyDtls.Select(p => p.ProductCode).ToArray());
            Assert.All(result.policyDtls, p => Assert.Equal("1", p.Tenure));
            double[] gross = result.policyDtls.Select(p => Number(p.GrossPremium)).ToArray();
            Assert.True(gross[0] > 0 && gross[1] > 0);
            Assert.Equal(gross.Sum(), Number(result.premium.TotalGrossPremium), 2);
            Assert.Equal(result.policyDtls.Sum(p => Number(p.BasePremium)), Number(result.premium.BasePremium), 2);
        }

        [Fact]
        public void GroupQQ_AnswersSourceNameIsMandatory()
        {
            GroupQuickQuote req = Examples.Load<GroupQuickQuote>("groupqq.json");
            req.PolicyCreationRequest.Source_Name = "";
            string answer;
            Post("GroupQQ", req, out answer);
            QQRESPONSE result = new JavaScriptSerializer().Deserialize<QQRESPONSE>(answer);

            Assert.Equal(new[] { "SourceName is Mandatory", "SourceName is Mandatory" }, result.errorObj.Select(e => e.ErrorMessage).ToArray());
        }

        [Fact]
        public void GroupQQ_AnswersTheErrorOfARequestWithoutMembers()
        {
            GroupQuickQuote req = Examples.Load<GroupQuickQuote>("groupqq.json");
            req.MemObj = null;
            string answer;
            Post("GroupQQ", req, out answer);
            QQRESPONSE result = new JavaScriptSerializer().Deserialize<QQRESPONSE>(answer);

            Assert.Equal(2, result.errorObj.Count);
            Assert.All(result.errorObj, e => Assert.NotEmpty(e.ErrorMessage));
        }
    }
}
