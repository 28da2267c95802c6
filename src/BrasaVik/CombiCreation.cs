/*
 * Groups five combi settings as strings. Combi_Count is text too, so any count it holds is not
 * checked as a number.
 */
using System;

namespace BrasaVik
{
    public class CombiCreation
    {
        public String Combi_flag { get; set; }
        public String Combi_identifier { get; set; }
        public String Combi_value { get; set; }
        public String Combi_code { get; set; }
        public String Combi_Count { get; set; }
    }
}
