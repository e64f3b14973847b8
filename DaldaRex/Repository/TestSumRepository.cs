using DaldaRex.CommonHelper;
using DaldaRex.Models;
using System.Collections.Generic;

namespace DaldaRex.Repository
{
    /// <summary>
    /// test sum repository public.
    /// </summary>
    /// <seealso cref="DaldaRex.Repository.ITestSumRepository" />
    public class TestSumRepository : ITestSumRepository
    {
        /// <summary>
        /// Each TestSumRepository owns its own DatabaseHelper, created once in the constructor.
        /// </summary>
        private DatabaseHelper dbHelper;


        /// <summary>
        /// Initializes a new instance of the <see cref="TestSumRepository"/> class.
        /// </summary>
        public TestSumRepository()
        {
            dbHelper = new DatabaseHelper();
        }

        /// <summary>
        /// Drops the test summary.
        /// </summary>
        public void DropTestSummary()
        {
            // Calls DropTable, which removes the stored summaries rather than clearing single
            // rows, so inserts afterwards depend on the helper recreating the table.
            dbHelper.DropTable();
        }

        /// <summary>
        /// Gets the test summary.
        /// </summary>
        /// <returns></returns>
        public List<TestSummaryDetails> GetTestSummary()
        {
            // Returns the full list of stored summaries with no filtering at this layer.
            return dbHelper.GetTestSummaryDetails();
        }

        /// <summary>
        /// Inserts the test summary.
        /// </summary>
        /// <param name="testSummaryDetails">The test summary details.</param>
        public void InsertTestSummary(TestSummaryDetails testSummaryDetails)
        {
            dbHelper.InsertTestSummaryDetail(testSummaryDetails);
        }

        /// <summary>
        /// Updates the test summary.
        /// </summary>
        /// <param name="testSummaryDetails">The test summary details.</param>
        public void UpdateTestSummary(TestSummaryDetails testSummaryDetails)
        {
            // Update and insert are separate calls; this layer does not decide which one applies
            // to a given summary.
            dbHelper.UpdateTestSummaryDetail(testSummaryDetails);
        }
    }
}
