// Stand-in for the SQL Anywhere client library and server: this command hands the work on to a
// SQLite database through Mono.Data.Sqlite. Parameters are bound by position to the '?' marks.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
    /// <summary>
    /// A command as NHibernate's driver makes it (by its parameterless constructor), over SQLite.
    /// </summary>
    public class SACommand : DbCommand
    {
        #region Fields

        /// <summary>
        /// Every member hands on to this SQLite command, so the command text runs as SQLite SQL,
        /// unlike the real SACommand, which sends it to a SQL Anywhere server.
        /// </summary>
        private readonly SqliteCommand mCommand = new SqliteCommand();
        private SAConnection mConnection;
        private DbTransaction mTransaction;

        #endregion

        #region Properties

        public override string CommandText
        {
            get { return mCommand.CommandText; }
            set { mCommand.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return mCommand.CommandTimeout; }
            set { mCommand.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return mCommand.CommandType; }
            set { mCommand.CommandType = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return mCommand.UpdatedRowSource; }
            set { mCommand.UpdatedRowSource = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return mCommand.DesignTimeVisible; }
            set { mCommand.DesignTimeVisible = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return mConnection; }
            set
            {
                mConnection = (SAConnection)value;
                mCommand.Connection = mConnection == null ? null : mConnection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return mTransaction; }
            set
            {
                mTransaction = value;
                mCommand.Transaction = (SqliteTransaction)value;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return mCommand.Parameters; }
        }

        #endregion

        #region Methods

        protected override DbParameter CreateDbParameter()
        {
            return mCommand.CreateParameter();
        }

        public override void Prepare()
        {
            BindByPosition();
            mCommand.Prepare();
        }

        public override void Cancel()
        {
            mCommand.Cancel();
        }

        public override int ExecuteNonQuery()
        {
            BindByPosition();
            return mCommand.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            BindByPosition();
            return mCommand.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            BindByPosition();
            return mCommand.ExecuteReader(behavior);
        }

        /// <summary>
        /// The '?' marks take the parameters in their order, whatever names the driver gave them.
        /// </summary>
        private void BindByPosition()
        {
            foreach (SqliteParameter parameter in mCommand.Parameters)
            {
                parameter.ParameterName = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mCommand.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
