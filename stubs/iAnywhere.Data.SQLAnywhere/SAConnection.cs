// Stand-in for the SQL Anywhere client library and server: this connection hands the work on to a
// SQLite database through Mono.Data.Sqlite. The connection string is SQLite's (e.g. "Data Source=file.db").
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
    /// <summary>
    /// A connection as NHibernate's driver makes it (by its parameterless constructor), over SQLite.
    /// </summary>
    public class SAConnection : DbConnection
    {
        #region Fields

        private readonly SqliteConnection mConnection = new SqliteConnection();

        #endregion

        #region Properties

        internal SqliteConnection Inner
        {
            get { return mConnection; }
        }

        /// <summary>
        /// The string goes to SQLite as it stands, so it takes SQLite keys such as Data Source, not
        /// the server and login keys the real SAConnection reads.
        /// </summary>
        public override string ConnectionString
        {
            get { return mConnection.ConnectionString; }
            set { mConnection.ConnectionString = value; }
        }

        public override string Database
        {
            get { return mConnection.Database; }
        }

        public override string DataSource
        {
            get { return mConnection.DataSource; }
        }

        public override string ServerVersion
        {
            get { return mConnection.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return mConnection.State; }
        }

        #endregion

        #region Methods

        public override void Open()
        {
            mConnection.Open();
        }

        public override void Close()
        {
            mConnection.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            mConnection.ChangeDatabase(databaseName);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return isolationLevel == IsolationLevel.Unspecified
                ? mConnection.BeginTransaction()
                : mConnection.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            SACommand command = new SACommand();
            command.Connection = this;
            return command;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mConnection.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
