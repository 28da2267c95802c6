/*
 * Describes each insured person in a request: personal details, plan and question answer,
 * pre-existing condition, cover lists, diagnosis answers and nominee. Member nests
 * MemberproductComponents, which holds one MemberQuestionDetails, plus one MemberPED and a list of
 * CoversDetails, each with its own Cover list. All leaf values are strings, and nested objects and
 * lists are null until set.
 */
using System;
using System.Collections.Generic;

namespace BrasaVik
{
    public class Member
    {
        public String MemberNo { get; set; }
        public String Salutation { get; set; }
        public String First_Name { get; set; }
        public String Middle_Name { get; set; }
        public String Last_Name { get; set; }
        public String Gender { get; set; }
        public String DateOfBirth { get; set; }
        public String Relation_Code { get; set; }
        public String Marital_Status { get; set; }
        public String height { get; set; }
        public String weight { get; set; }
        public String occupation { get; set; }
        public String SumInsured { get; set; }
        public String PrimaryMember { get; set; }
        /// <summary>
        /// Only one MemberQuestionDetails fits per member, because MemberproductComponents holds it
        /// as a single object rather than a list.
        /// </summary>
        public MemberproductComponents MemberproductComponents { get; set; }
        public MemberPED MemberPED { get; set; }
        /// <summary>
        /// Covers are grouped by master policy number and group, so one member can list covers
        /// under several policies.
        /// </summary>
        public List<CoversDetails> CoversDetails { get; set; }

        // Member questions

        public string exactDiagnosis { get; set; }
        public string dateOfDiagnosis { get; set; }
        public string lastDateConsultation { get; set; }
        public string detailsOfTreatmentGiven { get; set; }

        public string doctorName { get; set; }
        public string hospitalName { get; set; }
        public string phoneNumberHosital { get; set; }


        /// <summary>
        /// Nominee fields are flat on Member, so each member carries at most one nominee.
        /// </summary>
        public String Nominee_First_Name { get; set; }
        public String Nominee_Last_Name { get; set; }
        public String Nominee_Contact_Number { get; set; }
        public String Nominee_Home_Address { get; set; }
        public String Nominee_Relationship_Code { get; set; }
    }

    public class MemberPED
    {
        public String PEDCode { get; set; }
        public String Remarks { get; set; }
    }

    public class Cover
    {
        public String CoverName { get; set; }
        public String CoverSI { get; set; }

    }
    public class CoversDetails
    {
        public String MasterPolicyNumber { get; set; }
        public String GroupID { get; set; }
        public List<Cover> Covers { get; set; }
    }

    public class MemberproductComponents
    {
        public String PlanCode { get; set; }

        public MemberQuestionDetails MemberQuestionDetails { get; set; }
    }
    public class MemberQuestionDetails
    {
        public String QuestionCode { get; set; }
        public String Answer { get; set; }
        public String Remarks { get; set; }
    }
}
