/*
 * Shapes a group quick-quote response: product identity and tenure, a premium breakdown, and a
 * status code with its message.
 */
namespace BrasaVik
{
    public class GroupQQResponse
    {
        public string productName { get; set; }
        public string productCode { get; set; }
        public string policyTenure { get; set; }
        public QuotePremiumDetails quotePremiumDetails { get; set; }
        public QQResponseStatus response { get; set; }
    }

    public class QuotePremiumDetails
    {
        /// <summary>
        /// All premium amounts are strings, so arithmetic needs parsing first.
        /// </summary>
        public string basePremium { get; set; }
        public string tax { get; set; }
        public string premiumAfterTax { get; set; }
    }

    public class QQResponseStatus
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }
}
