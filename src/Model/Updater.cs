using System;
using System.Threading.Tasks;
using MySqlConnector;

namespace Manager.Model
{
    /// <summary>
    /// Checks the versions table for a version newer than this program's.
    /// </summary>
    public class Updater
    {
        /// <summary>
        /// Raised once per check, off the UI thread: 0 no newer version, 1 a newer one that needs the
        /// restart, 2 a newer one that runs when the program closes, -1 the check failed.
        /// </summary>
        public event EventHandler<int> EndLoad;

        public void CheckNewVersion()
        {
            Task.Run(() => EndLoad?.Invoke(this, Check()));
        }

        private static int Check()
        {
            try
            {
                using var connection = new MySqlConnection(DataSource.ConnectionString);
                connection.Open();
                using var command = new MySqlCommand("SELECT version, restart FROM versions", connection);
                using var reader = command.ExecuteReader();
                var current = typeof(Updater).Assembly.GetName().Version;
                var newest = current;
                var restart = false;
                while (reader.Read())
                {
                    var version = Version.Parse(reader.GetString(0));
                    if (version > newest)
                    {
                        newest = version;
                        restart = reader.GetBoolean(1);
                    }
                }
                return newest == current ? 0 : restart ? 1 : 2;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
