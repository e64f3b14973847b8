/*
 * Wraps a SQLite connection from the platform's ISQLite service with small helpers that insert,
 * read and clear four local tables. The tables hold test summaries, the signed-in user,
 * forgot-password data and remember-me data. The constructor creates the tables first, so every
 * helper can assume they exist. sqlite-net's CreateTable leaves an existing table in place, so
 * creating a new helper does not erase stored rows.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using SQLite;
using DaldaRex.Models;
using System.Linq;

namespace DaldaRex.CommonHelper
{
    public class DatabaseHelper
    {
        private SQLiteConnection dbConnection;

        public DatabaseHelper()
        {
            dbConnection = DependencyService.Get<ISQLite>().GetConnection();
            CreateTable();
        }
        public int InsertTestSummaryDetail(TestSummaryDetails testSummaryDetails)
        {
            // Returns the number of rows sqlite-net reports as inserted.
            return dbConnection.Insert(testSummaryDetails);
        }

        public int UpdateTestSummaryDetail(TestSummaryDetails testSummaryDetails)
        {
            return dbConnection.Update(testSummaryDetails);
        }

        public List<TestSummaryDetails> GetTestSummaryDetails()
        {
            return dbConnection.Table<TestSummaryDetails>().ToList();
        }

        public int DeleteTestSummary()
        {
            return dbConnection.DeleteAll<TestSummaryDetails>();
        }

        public int InsertSignInDetails(SignInUser signInUser)
        {
            return dbConnection.Insert(signInUser);
        }

        public SignInUser GetSignInInfo()
        {
            // Only the first row is read, and null comes back when the table is empty.
            // DeleteSignTable empties the table.
            return dbConnection.Table<SignInUser>().FirstOrDefault();
        }

        public void InsertForgotInfo(ForgotPwd forgot)
        {
            dbConnection.Insert(forgot);
        }

        public ForgotPwd GetForgotPwdDetail()
        {
            return dbConnection.Table<ForgotPwd>().FirstOrDefault();
        }

        private void CreateTable()
        {
            dbConnection.CreateTable<TestSummaryDetails>();
            dbConnection.CreateTable<SignInUser>();
            dbConnection.CreateTable<ForgotPwd>();
            dbConnection.CreateTable<RememberMe>();
        }

        public void DeleteSignTable()
        {
            dbConnection.DeleteAll<SignInUser>();
        }

        public void DeleteForgotPassword()
        {
            dbConnection.DeleteAll<ForgotPwd>();
        }

        public void DropTable()
        {
            // Removes the table itself, unlike DeleteTestSummary, which only deletes its rows. The
            // table comes back only when a new DatabaseHelper runs CreateTable.
            dbConnection.DropTable<TestSummaryDetails>();
        }

        public void DeleteRememberMeData()
        {
            dbConnection.DeleteAll<RememberMe>();
        }

        public void InsertRememberMeData(RememberMe rememberMe)
        {
            dbConnection.Insert(rememberMe);
        }

        public RememberMe GetRememberMeData()
        {
            return dbConnection.Table<RememberMe>().FirstOrDefault();
        }

    }
}
