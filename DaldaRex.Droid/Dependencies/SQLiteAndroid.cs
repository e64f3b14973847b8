using System.IO;
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;
using SQLite;

[assembly: Xamarin.Forms.Dependency(typeof(SQLiteAndroid))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of ISQLite: a sqlite-net connection on DaldaRex.db3 in the app's files folder.
    /// </summary>
    public class SQLiteAndroid : ISQLite
    {
        SQLiteConnection ISQLite.GetConnection()
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "DaldaRex.db3");
            return new SQLiteConnection(path);
        }
    }
}
