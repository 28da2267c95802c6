/*
 * Wraps a list of MemberDetail name/value pairs. MemberDetail is defined with the quick quote
 * request.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    public class Members
    {
        public List<MemberDetail> memberDetails { get; set; }
    }

   
}
