/*
 * Storage contract for test summaries: insert or update one TestSummaryDetails, read back a list
 * of them, or drop the store.
 */
using DaldaRex.Models;
using System.Collections.Generic;


namespace DaldaRex.Repository
{
    public interface ITestSumRepository
    {
        void InsertTestSummary(TestSummaryDetails testSummaryDetails);

        void UpdateTestSummary(TestSummaryDetails testSummaryDetails);

        List<TestSummaryDetails> GetTestSummary();

        void DropTestSummary();
    }
}
