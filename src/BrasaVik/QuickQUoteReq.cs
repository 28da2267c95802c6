/*
 * Shapes a quick quote request as lists of name/value pairs: basicDetails for the quote and
 * members, each entry of which holds a memberDetails list. Product and group codes sit beside
 * them, and quoteNumber is typed object, so it accepts any value.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    public class QuickQUoteReq
    {
        public List<BasicDetail> basicDetails { get; set; }
        public string flag { get; set; }
        public List<Members> members { get; set; }
        public string productCode { get; set; }
        public object quoteNumber { get; set; }

        public string groupPolicyNumber { get; set; }
        public string groupCategoryCode { get; set; }
    }


    public class BasicDetail
    {
        /// <summary>
        /// multisetAttribute is a List of object, so its items have no fixed shape here.
        /// </summary>
        public List<object> multisetAttribute { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }

    public class MemberDetail
    {
        public List<object> multisetAttribute { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }


   
}
