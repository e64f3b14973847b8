/*
 * Storage contract for the signed-in user: insert a record, read back one SignInUser, or delete
 * the table.
 */
using DaldaRex.Models;
using SQLite;

namespace DaldaRex.Repository
{
    public interface ISignInRepository
    {
        void InsertSignInDetail(SignInUser signInUser);
        SignInUser GetSignInDetail();
        void DeleteSignInTable();
    }
}
