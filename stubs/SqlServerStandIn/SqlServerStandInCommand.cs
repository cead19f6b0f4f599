// Stand-in for Microsoft SQL Server (SqlCommand as Entity Framework uses it): runs on a SQLite command and takes
// the SqlParameter objects the program passes, handing their names and values on as SQLite parameters.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInCommand : DbCommand
    {
        private DbConnection _connection;
        private DbTransaction _transaction;
        private readonly ParameterCollection _parameters;

        public SqlServerStandInCommand(SQLiteCommand inner)
        {
            Inner = inner;
            _parameters = new ParameterCollection(inner.Parameters);
        }

        public SQLiteCommand Inner { get; }

        public override string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
        public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => _parameters;

        protected override DbConnection DbConnection
        {
            get => _connection;
            set
            {
                _connection = value;
                Inner.Connection = value is SqlServerStandInConnection c ? c.Inner : (SQLiteConnection)value;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => _transaction;
            set
            {
                _transaction = value;
                Inner.Transaction = value is SqlServerStandInTransaction t ? t.Inner : (SQLiteTransaction)value;
            }
        }

        public override void Cancel() => Inner.Cancel();
        public override void Prepare() => Inner.Prepare();
        public override int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public override object ExecuteScalar() => Inner.ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Inner.ExecuteReader(behavior);
        protected override DbParameter CreateDbParameter() => Inner.CreateParameter();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The SQLite parameters of the command; a parameter of another provider is copied in by name and value.</summary>
        public sealed class ParameterCollection : DbParameterCollection
        {
            private readonly SQLiteParameterCollection _inner;

            internal ParameterCollection(SQLiteParameterCollection inner) => _inner = inner;

            private static SQLiteParameter ToSQLite(object value)
            {
                if (value is SQLiteParameter p) return p;
                var other = (DbParameter)value;
                // The parameter is copied, so the collection holds the SQLite copy rather than the
                // SqlParameter passed: only name, value and direction carry over, later changes to
                // the original don't reach the command, and output values aren't written back to
                // it, unlike SqlCommand, which keeps the very object.
                return new SQLiteParameter(other.ParameterName, other.Value ?? DBNull.Value) { Direction = other.Direction };
            }

            public override int Count => _inner.Count;
            public override object SyncRoot => _inner.SyncRoot;
            public override int Add(object value) => _inner.Add(ToSQLite(value));
            public override void AddRange(Array values) { foreach (var v in values) Add(v); }
            public override void Clear() => _inner.Clear();
            public override bool Contains(object value) => _inner.Contains(value);
            public override bool Contains(string value) => _inner.Contains(value);
            public override void CopyTo(Array array, int index) => _inner.CopyTo(array, index);
            public override IEnumerator GetEnumerator() => _inner.GetEnumerator();
            public override int IndexOf(object value) => _inner.IndexOf(value);
            public override int IndexOf(string parameterName) => _inner.IndexOf(parameterName);
            public override void Insert(int index, object value) => _inner.Insert(index, ToSQLite(value));
            public override void Remove(object value) => _inner.Remove(value);
            public override void RemoveAt(int index) => _inner.RemoveAt(index);
            public override void RemoveAt(string parameterName) => _inner.RemoveAt(parameterName);
            protected override DbParameter GetParameter(int index) => _inner[index];
            protected override DbParameter GetParameter(string parameterName) => _inner[parameterName];
            protected override void SetParameter(int index, DbParameter value) => _inner[index] = ToSQLite(value);
            protected override void SetParameter(string parameterName, DbParameter value) => _inner[parameterName] = ToSQLite(value);
        }
    }
}
