/*
 * Wraps the list of insured members. The list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    public class MemObj
    {
        public List<Member> Member { get; set; }
    }
}
