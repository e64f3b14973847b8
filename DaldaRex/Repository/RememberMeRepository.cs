using DaldaRex.CommonHelper;
using DaldaRex.Models;

namespace DaldaRex.Repository
{
    /// <summary>
    /// remember me repository class public.
    /// </summary>
    /// <seealso cref="DaldaRex.Repository.IRememberMeRepository" />
    public class RememberMeRepository : IRememberMeRepository
    {
        /// <summary>
        /// Each repository builds its own DatabaseHelper, so instances share storage only through
        /// whatever that helper opens, not through this field.
        /// </summary>
        private DatabaseHelper dbHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RememberMeRepository"/> class.
        /// </summary>
        public RememberMeRepository()
        {
            dbHelper = new DatabaseHelper();
        }

        /// <summary>
        /// Deletes the remember me.
        /// </summary>
        public void DeleteRememberMe()
        {
            // Clears the stored remember-me data; later reads go through GetRememberMeData and
            // must cope with whatever it returns for an empty table.
            dbHelper.DeleteRememberMeData();
        }

        /// <summary>
        /// Gets the remember me data.
        /// </summary>
        /// <returns></returns>
        public RememberMe GetRememberMeData()
        {
            return dbHelper.GetRememberMeData();
        }

        /// <summary>
        /// Inserts the remember me data.
        /// </summary>
        /// <param name="rememberMe">The remember me.</param>
        public void InsertRememberMeData(RememberMe rememberMe)
        {
            // Passes the record straight through, so the user id and password are kept on the
            // device as given.
            dbHelper.InsertRememberMeData(rememberMe);
        }
    }
}
