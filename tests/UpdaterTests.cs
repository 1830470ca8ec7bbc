/*
 * Checks Updater's result codes against rows the tests write into the versions table. Check
 * subscribes to EndLoad, starts the check and waits up to 30 seconds for the event, which arrives
 * on a pool thread.
 */
using System;
using System.Threading.Tasks;
using Manager.Model;
using Xunit;

namespace Manager.Tests
{
    public class UpdaterTests
    {
        private static int Check()
        {
            var result = new TaskCompletionSource<int>();
            var updater = new Updater();
            updater.EndLoad += (sender, i) => result.SetResult(i);
            updater.CheckNewVersion();
            Assert.True(result.Task.Wait(TimeSpan.FromSeconds(30)));
            return result.Task.Result;
        }

        [Fact]
        public void CodesFollowTheNewestVersion()
        {
            Db.Run("DELETE FROM versions");
            Db.Run("INSERT INTO versions (version, restart) VALUES ('0.9', TRUE), ('1.0.0.0', TRUE)");
            Assert.Equal(0, Check());
            // 1.2 is the newest, so its TRUE restart flag gives 1; the FALSE of 1.1 does not count
            // because only the newest row's flag is kept.
            Db.Run("INSERT INTO versions (version, restart) VALUES ('1.2', TRUE), ('1.1', FALSE)");
            Assert.Equal(1, Check());
            // Version.Parse compares numerically, so 1.10 is above 1.2, and its FALSE gives 2.
            Db.Run("INSERT INTO versions (version, restart) VALUES ('1.10', FALSE)");
            Assert.Equal(2, Check());
        }

        [Fact]
        public void FailedCheckGivesMinusOne()
        {
            var setting = Environment.GetEnvironmentVariable("MANAGER_DB");
            // Port 1 makes the connection fail. The setting is read again on each use and restored
            // in finally, where null removes the variable.
            Environment.SetEnvironmentVariable("MANAGER_DB", "Server=localhost;Port=1;Database=manager");
            try
            {
                Assert.Equal(-1, Check());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MANAGER_DB", setting);
            }
        }
    }
}
