using System;
using System.Data.SQLite;

namespace SQLiteDal
{
    /// <summary>
    /// A delegate method that will be called when the database is upgraded
    /// </summary>
    /// <param name="dal">the dal</param>
    /// <param name="version">the new version of the DB</param>
    public delegate void DatabaseUpgradedHandler(DAL dal, String version);

    /// <summary>
    /// A delegate method that will be called after a local id is added
    /// </summary>
    /// <param name="dal">the dal instance</param>
    public delegate void LocalIdAddedHandler(DAL dal);
}
