/*
 * TestSummaryDetails is the SQLite row, stored in the table "TestSummaryDetails", for one answered
 * question. TestSummaryModel has a similar shape plus a test definition id and an attended flag,
 * and has no table mapping.
 */
using System;
using SQLite;

namespace DaldaRex.Models
{
    [Table("TestSummaryDetails")]
    public class TestSummaryDetails
    {
        public string UserId { get; set; }

        public int QId { get; set; }

        public int AnsId { get; set; }

        public string DateTime { get; set; }

        public bool IsAnswer { get; set; }

    }

    public class TestSummaryModel
    {

        public string UserId { get; set; }

        public int QId { get; set; }

        public int AnsId { get; set; }

        public string DateTime { get; set; }

        public int TDefId { get; set; }

        public bool IsAttended { get; set; }
    }
}
