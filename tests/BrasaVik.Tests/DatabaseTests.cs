using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xunit;

namespace BrasaVik.Tests
{
    // Needs the SQL Server stand-in (README's test command starts it).
    public class DatabaseTests
    {
        [Fact]
        public void DAL_InsertsTheServiceLogAndStoresTheAnswerUnderItsId()
        {
            DAL dal = new DAL();
            string request = "{\"test\":\"" + Guid.NewGuid() + "\"}";

            int id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", new Hashtable { { "@RequestUri", "http://127.0.0.1/DALTest" }, { "@RequestMessage", request } });
            dal.execute_sprc("SP_UpdateLogs", new Hashtable { { "@Id", id }, { "@ResMessage", "[\"answer\"]" } });

            object[] row = Examples.Query("SELECT RequestUri, RequestMessage, ResMessage FROM [ABHIESBUtility].[dbo].[TPA_ServiceLog] WHERE Id = @Id", "@Id", id).Single();
            Assert.Equal(new object[] { "http://127.0.0.1/DALTest", request, "[\"answer\"]" }, row);
        }

        [Theory]
        [InlineData("CATEGORY 3", "GRP003")]
        [InlineData("CATEGORY 10", "GRP010")]
        public void Map1TELVIMEX_PricesTheCoversAtTheRateForAgeAndCategoryAndSplitsTheRest(string category, string groupId)
        {
            string cover = "AD-" + groupId;
            Examples.AddRate(cover, 18, 45, category, "0.5");
            Examples.AddRate(cover, 46, 65, category, "0.9");
            MultiGHIReq1 req = CombiRequest(cover, 40, groupId);
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI(), ghi2 = new TELVIMEX_GHI(), hidden = new TELVIMEX_GHI();
            string cscSI = "", hscSI = "", net = "", final = "", gst = "", crossSale = "", group = "";
            int memberAge = 0;

            Assert.True(new Mapping().map1TELVIMEX(req, ref ghi1, ref ghi2, ref hidden, ref cscSI, ref hscSI, ref net, ref final, ref gst, ref crossSale, ref memberAge, ref group));

            // 500000 at 0.5 per thousand = 250, with 18% GST = 295; 1500 - 300.9 - 295 = 904.1 left for the hidden policy
            Assert.Equal(new[] { "295", "301", "904" }, new[] { ghi1.ReceiptCreation.collectionAmount, ghi2.ReceiptCreation.collectionAmount, hidden.ReceiptCreation.collectionAmount });
            double netPremium = 904.1 * 100 / 118;
            AssertNear(904.1, final);
            AssertNear(netPremium, net);
            AssertNear(904.1 - netPremium, gst);
            AssertNear(netPremium * 0.75 * 1000 / 12.5, cscSI);
            AssertNear(netPremium * 0.25 * 1000 / 85, hscSI);
            Assert.Equal(new[] { "CANCERSEC", "HEARTSEC" }, hidden.MemObj.Member[0].CoversDetails.Select(c => c.CoverName).ToArray());
            Assert.Equal(cscSI, hidden.MemObj.Member[0].CoversDetails[0].CoverSI);
            Assert.Equal(new[] { "3-62-24-0002363-000", "3-74-24-0000015-000", "3-74-24-0000016-000" },
                new[] { ghi1.PolicyCreationRequest.MasterPolicyNumber, ghi2.PolicyCreationRequest.MasterPolicyNumber, hidden.PolicyCreationRequest.MasterPolicyNumber });
            Assert.Equal(category, group);
            Assert.Equal(category, hidden.PolicyCreationRequest.GroupID);
            Assert.Equal(40, memberAge);
        }

        [Fact]
        public void Map1TELVIMEX_PricesAMemberOutsideEveryAgeBandAtRateZero()
        {
            Examples.AddRate("AD-BAND", 18, 45, "CATEGORY 2", "0.5");
            MultiGHIReq1 req = CombiRequest("AD-BAND", 50, "GRP002");
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI(), ghi2 = new TELVIMEX_GHI(), hidden = new TELVIMEX_GHI();
            string cscSI = "", hscSI = "", net = "", final = "", gst = "", crossSale = "", group = "";
            int memberAge = 0;

            Assert.True(new Mapping().map1TELVIMEX(req, ref ghi1, ref ghi2, ref hidden, ref cscSI, ref hscSI, ref net, ref final, ref gst, ref crossSale, ref memberAge, ref group));

            Assert.Equal(new[] { "0", "301", "1199" }, new[] { ghi1.ReceiptCreation.collectionAmount, ghi2.ReceiptCreation.collectionAmount, hidden.ReceiptCreation.collectionAmount });
            AssertNear(1199.1, final);
        }

        [Fact]
        public void Map1TELVIMEX_AddsGSTOnceToTheCoversOfEveryMember()
        {
            Examples.AddRate("AD-TWO", 18, 65, "CATEGORY 1", "0.5");
            MultiGHIReq1 req = CombiRequest("AD-TWO", 40, "GRP001");
            req.MemObj.Member.Add(CombiRequest("AD-TWO", 30, "GRP001").MemObj.Member[0]);
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI(), ghi2 = new TELVIMEX_GHI(), hidden = new TELVIMEX_GHI();
            string cscSI = "", hscSI = "", net = "", final = "", gst = "", crossSale = "", group = "";
            int memberAge = 0;

            Assert.True(new Mapping().map1TELVIMEX(req, ref ghi1, ref ghi2, ref hidden, ref cscSI, ref hscSI, ref net, ref final, ref gst, ref crossSale, ref memberAge, ref group));

            // two members at 250 each, 500 with 18% GST = 590; 1500 - 300.9 - 590 = 609.1 left for the hidden policy
            Assert.Equal(new[] { "590", "301", "609" }, new[] { ghi1.ReceiptCreation.collectionAmount, ghi2.ReceiptCreation.collectionAmount, hidden.ReceiptCreation.collectionAmount });
            AssertNear(609.1, final);
        }

        static MultiGHIReq1 CombiRequest(string cover, int age, string groupId)
        {
            MultiGHIReq1 req = Examples.Load<MultiGHIReq1>("combi-telvimex.json");
            req.MemObj.Member.RemoveAt(1);
            req.MemObj.Member[0].DateOfBirth = Examples.BirthDateForAge(age);
            req.MemObj.Member[0].CoversDetails[0].Covers.RemoveAt(1);
            req.MemObj.Member[0].CoversDetails[0].Covers[0].CoverName = cover;
            req.PolicyCreationRequest.Policies[0].GroupID = groupId;
            return req;
        }

        static void AssertNear(double expected, string actual)
        {
            Assert.InRange(double.Parse(actual, CultureInfo.InvariantCulture), expected - 0.05, expected + 0.05);
        }
    }
}
