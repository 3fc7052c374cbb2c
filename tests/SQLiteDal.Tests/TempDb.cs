using System;
using System.IO;
using Xunit;

namespace SQLiteDal.Tests
{
    /// <summary>A database file in a fresh temp folder, initialised as the engine does at start; the folder is removed on dispose.</summary>
    public sealed class TempDb : IDisposable
    {
        public readonly string Folder;
        public readonly string Path;
        public DAL Dal;

        public TempDb(bool init = true)
        {
            Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sqlitedal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Path = System.IO.Path.Combine(Folder, "usersdata.db");
            Dal = new DAL(Path);
            if (init)
            {
                Dal.RunInitScripts("127.0.0.1", "");
            }
        }

        /// <summary>Closes the connection and opens the same file again, as a new start of the engine does.</summary>
        public DAL Reopen()
        {
            Dal.Dispose();
            Dal = new DAL(Path);
            return Dal;
        }

        public void Dispose()
        {
            Dal.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>Sends the data layer's log files to a temp folder for the run and removes it afterwards.</summary>
    public sealed class LogFolder : IDisposable
    {
        private readonly string m_Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sqlitedal-logs-" + Guid.NewGuid().ToString("N"));

        public LogFolder()
        {
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", m_Folder);
        }

        public void Dispose()
        {
            NLog.LogManager.Shutdown();
            try { Directory.Delete(m_Folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<LogFolder> { }
}
