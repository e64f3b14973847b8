/*
 * Storage contract for forgot-password data: insert a ForgotPwd, read one back, or clear it.
 */
using DaldaRex.Models;

namespace DaldaRex.Repository
{
    public interface IForgotPasswordRepository
    {
        void InsertForgotInfo(ForgotPwd fp);

        void DeleteForgotPassword();

        ForgotPwd GetForgotInfo();
    }
}
