/*
 * Repository for the stored forgot-password record that hands delete, read and insert straight to
 * its own DatabaseHelper, adding no logic of its own.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Models;

namespace DaldaRex.Repository
{
    public class ForgotPasswordRepository : IForgotPasswordRepository
    {
        /// <summary>
        /// Created once in the constructor; every method delegates to it.
        /// </summary>
        DatabaseHelper dbHelper;

        public ForgotPasswordRepository()
        {
            dbHelper = new DatabaseHelper();
        }

        public void DeleteForgotPassword()
        {
            dbHelper.DeleteForgotPassword();
        }

        public ForgotPwd GetForgotInfo()
        {
            return dbHelper.GetForgotPwdDetail();
        }

        public void InsertForgotInfo(ForgotPwd fp)
        {
            dbHelper.InsertForgotInfo(fp);
        }   
    }
}
