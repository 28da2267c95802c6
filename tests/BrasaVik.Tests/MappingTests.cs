using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BrasaVik.Tests
{
    public class MappingTests
    {
        [Theory]
        [InlineData("3-74-24-0000018-000", "3-62-24-0001593-000", "157", "118")]
        [InlineData("3-62-24-0001593-000", "3-74-24-0000018-000", "118", "157")]
        [InlineData("3-74-24-0000059-000", "3-62-24-0000106-000", "157", "143")]
        [InlineData("3-62-24-0000106-000", "3-74-24-0000059-000", "143", "157")]
        [InlineData("3-74-25-0000112-000", "3-62-25-0002132-000", "157", "143")]
        [InlineData("3-62-25-0002132-000", "3-74-25-0000112-000", "143", "157")]
        [InlineData("3-74-24-0000099-000", "3-62-24-0000099-000", "275", "275")]
        public void Map_SetsReceiptAmountByMasterPolicyPairAndNumbersInstruments(string first, string second, string amount1, string amount2)
        {
            MultiGHIReq req = Examples.Load<MultiGHIReq>("crosssale.json");
            req.PolicyCreationRequest.Policies[0].MasterPolicyNumber = first;
            req.PolicyCreationRequest.Policies[1].MasterPolicyNumber = second;
            req.ReceiptCreation.paymentByName = "Ravi Kumar";
            req.ReceiptCreation.paymentByRelationship = "SELF";
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI();
            TELVIMEX_GHI ghi2 = new TELVIMEX_GHI();

            Assert.True(new Mapping().map(req, ref ghi1, ref ghi2));

            Assert.Equal(amount1, ghi1.ReceiptCreation.collectionAmount);
            Assert.Equal(amount2, ghi2.ReceiptCreation.collectionAmount);
            Assert.Equal("TXN88001_1", ghi1.ReceiptCreation.instrumentNumber);
            Assert.Equal("TXN88001_2", ghi2.ReceiptCreation.instrumentNumber);
            Assert.Equal(new[] { "Ravi Kumar", "SELF", "Ravi Kumar", "SELF" }, new[] { ghi1.ReceiptCreation.paymentByName, ghi1.ReceiptCreation.paymentByRelationship, ghi2.ReceiptCreation.paymentByName, ghi2.ReceiptCreation.paymentByRelationship });
            Assert.Equal(first, ghi1.PolicyCreationRequest.MasterPolicyNumber);
            Assert.Equal(second, ghi2.PolicyCreationRequest.MasterPolicyNumber);
            Assert.Equal(2, ghi2.MemObj.Member.Count);
        }

        [Theory]
        [InlineData("3-62-24-0000052-000", "3-74-24-0000010-000", "1199", "301", "AD,PTD", "HOSPICASH")]
        [InlineData("3-74-24-0000010-000", "3-62-24-0000052-000", "301", "1199", "HOSPICASH", "AD,PTD")]
        public void Map1_Splits301ForTheCombiPairAndSendsEachPolicyItsCovers(string first, string second, string amount1, string amount2, string covers1, string covers2)
        {
            MultiGHIReq1 req = Examples.Load<MultiGHIReq1>("combi.json");
            req.PolicyCreationRequest.Policies[0].MasterPolicyNumber = first;
            req.PolicyCreationRequest.Policies[1].MasterPolicyNumber = second;
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI();
            TELVIMEX_GHI ghi2 = new TELVIMEX_GHI();

            Assert.True(new Mapping().map1(req, ref ghi1, ref ghi2));

            Assert.Equal(amount1, ghi1.ReceiptCreation.collectionAmount);
            Assert.Equal(amount2, ghi2.ReceiptCreation.collectionAmount);
            Assert.Equal(covers1, string.Join(",", ghi1.MemObj.Member[1].CoversDetails.Select(c => c.CoverName)));
            Assert.Equal(covers2, string.Join(",", ghi2.MemObj.Member[1].CoversDetails.Select(c => c.CoverName)));
        }

        [Fact]
        public void Map1_GivesEachPolicyItsOwnReceiptOutsideTheCombiPair()
        {
            MultiGHIReq1 req = Examples.Load<MultiGHIReq1>("combi.json");
            req.PolicyCreationRequest.Policies[0].MasterPolicyNumber = "3-74-24-0000018-000";
            req.PolicyCreationRequest.Policies[1].MasterPolicyNumber = "3-62-24-0001593-000";
            req.ReceiptCreation.Add(Examples.Load<MultiGHIReq1>("combi.json").ReceiptCreation[0]);
            req.ReceiptCreation[1].collectionAmount = "640";
            req.ReceiptCreation[1].instrumentNumber = "TXN88002";
            req.MemObj.Member[0].CoversDetails[0].MasterPolicyNumber = "3-62-24-0001593-000";
            TELVIMEX_GHI ghi1 = new TELVIMEX_GHI();
            TELVIMEX_GHI ghi2 = new TELVIMEX_GHI();

            Assert.True(new Mapping().map1(req, ref ghi1, ref ghi2));

            Assert.Equal("1500", ghi1.ReceiptCreation.collectionAmount);
            Assert.Equal("TXN88001", ghi1.ReceiptCreation.instrumentNumber);
            Assert.Equal("640", ghi2.ReceiptCreation.collectionAmount);
            Assert.Equal("TXN88002", ghi2.ReceiptCreation.instrumentNumber);
            Assert.Null(ghi1.MemObj.Member[0].CoversDetails);
            Assert.Equal("AD", ghi2.MemObj.Member[0].CoversDetails[0].CoverName);
        }

        [Fact]
        public void MapQQ_BuildsBasicDetailsPerPolicyAndSendsMembersOnlyToTheirPolicies()
        {
            GroupQuickQuote req = Examples.Load<GroupQuickQuote>("groupqq.json");
            QuickQUoteReq quote1 = new QuickQUoteReq();
            QuickQUoteReq quote2 = new QuickQUoteReq();

            Assert.True(new Mapping().mapQQ(req, ref quote1, ref quote2));

            Dictionary<string, string> details2 = quote2.basicDetails.ToDictionary(d => d.name, d => d.value);
            Assert.Equal("3-62-24-0001593-000", details2["Source Reference Number"]);
            Assert.Equal("6201", details2["Plan"]);
            Assert.Equal("P2", details2["Sub Plan Type"]);
            Assert.Equal("1", details2["Policy Duration"]);
            Assert.Equal("1", details2["Total Number of Member"]);
            Assert.Equal("200000", details2["Applicable Sum Insured"]);
            Assert.Equal("5224", quote1.basicDetails.Single(d => d.name == "Plan").value);
            Assert.Equal("3-74-24-0000018-000", quote1.groupPolicyNumber);
            Assert.Equal("GRP001", quote2.groupCategoryCode);
            Assert.Equal(2, quote1.members.Count);
            Assert.Single(quote2.members);
            Assert.Equal("41", quote2.members[0].memberDetails.Single(d => d.name == "Age").value);
            Assert.Equal("38", quote1.members[1].memberDetails.Single(d => d.name == "Age").value);
        }

        [Fact]
        public void MapRes_CopiesTheQuoteIntoPolicyDetailsAndError()
        {
            GroupQQResponse res = new GroupQQResponse
            {
                productName = "Group Health 5224",
                productCode = "5224",
                policyTenure = "1",
                quotePremiumDetails = new QuotePremiumDetails { basePremium = "700.00", tax = "126.00", premiumAfterTax = "826.00" },
                response = new QQResponseStatus { responseCode = "200", responseMessage = "Success" }
            };
            ErrorObj error = new ErrorObj();
            PolicyDtl policy = new PolicyDtl();

            Assert.True(new Mapping().MapRes(res, ref error, ref policy));

            Assert.Equal(new[] { "Group Health 5224", "5224", "1", "700.00", "700.00", "126.00", "826.00" },
                new[] { policy.ProductName, policy.ProductCode, policy.Tenure, policy.BasePremium, policy.NetPremium, policy.GST, policy.GrossPremium });
            Assert.Equal("200", error.ErrorNumber);
            Assert.Equal("Success", error.ErrorMessage);
        }
    }
}
