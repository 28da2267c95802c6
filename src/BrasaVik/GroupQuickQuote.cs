/*
 * Shapes a group quick-quote request: a PolicyCreationRequest plus the members, wrapped in
 * MemObjQQ as a list.
 */
using System;
using System.Collections.Generic;

namespace BrasaVik
{
    public class GroupQuickQuote
    {
        public PolicyCreationRequest PolicyCreationRequest { get; set; }
        public MemObjQQ MemObj { get; set; }
    }

    public class MemObjQQ
    {
        public List<MemberQQ> Member { get; set; }
    }

    public class MemberQQ
    {
        /// <summary>
        /// Every member field, including date of birth, age and sum insured, is a string; nothing
        /// here checks its format.
        /// </summary>
        public String MemberNo { get; set; }
        public String Gender { get; set; }
        public String DateOfBirth { get; set; }
        public String Relation_Code { get; set; }
        public String occupation { get; set; }
        public String SumInsured { get; set; }
        public String PrimaryMember { get; set; }
        public String Age { get; set; }
        /// <summary>
        /// One member can carry several policy numbers.
        /// </summary>
        public List<String> policyNum { get; set; }
    }
}
