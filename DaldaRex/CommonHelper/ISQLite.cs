/*
 * Contract that supplies a synchronous sqlite-net SQLiteConnection to shared code.
 */
using SQLite;

namespace DaldaRex.CommonHelper
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
