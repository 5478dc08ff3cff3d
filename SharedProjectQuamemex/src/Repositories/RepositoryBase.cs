/*
 * Gives synchronous SQLite repositories a connection, using the static SharedConnection when the
 * constructor receives null.
 */
using SQLite;

namespace SharedProjectQuamemex.Repositories
{
    public abstract class RepositoryBase
    {
        protected SQLiteConnection Connection { get; set; }
        public static SQLiteConnection SharedConnection;

        public RepositoryBase(SQLiteConnection connection = null)
        {
            // SharedConnection is read here only, so it must be set before any derived repository
            // is built without an argument.
            Connection = connection ?? SharedConnection;
        }
        
    }
}
