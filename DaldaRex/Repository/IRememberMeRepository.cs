/*
 * Storage contract for remember-me data: insert a RememberMe record, read one back, or clear it.
 */
using DaldaRex.Models;

namespace DaldaRex.Repository
{
    public interface IRememberMeRepository
    {
        void InsertRememberMeData(RememberMe  rememberMe);
             
        void DeleteRememberMe();

        RememberMe GetRememberMeData();
    }
}
