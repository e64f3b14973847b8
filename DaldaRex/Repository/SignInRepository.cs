using DaldaRex.CommonHelper;
using DaldaRex.Models;

namespace DaldaRex.Repository
{
	/// <summary>
	/// sign IN repository public.
	/// </summary>
	/// <seealso cref="DaldaRex.Repository.ISignInRepository" />
	public class SignInRepository : ISignInRepository
	{
		/// <summary>
		/// A fresh DatabaseHelper per repository; nothing here keeps it open between calls.
		/// </summary>
		private DatabaseHelper dbHelper;

		/// <summary>
		/// Initializes a new instance of the <see cref="SignInRepository"/> class.
		/// </summary>
		public SignInRepository()
		{
			dbHelper = new DatabaseHelper();
		}

		/// <summary>
		/// Deletes the sign in table.
		/// </summary>
		public void DeleteSignInTable()
		{
			dbHelper.DeleteSignTable();
		}

		/// <summary>
		/// Gets the SignIn detail.
		/// </summary>
		/// <returns></returns>
		public SignInUser GetSignInDetail()
		{
			// Returns whatever the helper reads from the sign-in table, so callers must handle a
			// missing signed-in user.
			return dbHelper.GetSignInInfo();
		}

		/// <summary>
		/// Inserts the SignIn detail.
		/// </summary>
		/// <param name="signInUser">The sign in user.</param>
		public void InsertSignInDetail(SignInUser signInUser)
		{
			// Stores the user's token along with the profile fields on the device.
			dbHelper.InsertSignInDetails(signInUser);
		}
	}
}
