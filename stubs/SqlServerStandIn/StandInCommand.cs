// Part of the SQL Server stand-in (stubs/SqlServerStandIn): a command that rewrites its T-SQL
// text for PostgreSQL (TSqlRewriter) and runs it through Npgsql. Bit columns are integers in
// PostgreSQL, so bool values go in as 0/1; text values go in untyped, so that PostgreSQL reads
// them as the column they meet (uniqueidentifier, datetime, ...), as SQL Server converts them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        // The PostgreSQL type of a null value by the DbType set on its parameter; any other null goes in untyped.
        private static readonly Dictionary<DbType, NpgsqlDbType> NullTypes = new Dictionary<DbType, NpgsqlDbType>
        {
            { DbType.Boolean, NpgsqlDbType.Integer },
            { DbType.Int32, NpgsqlDbType.Integer },
            { DbType.Guid, NpgsqlDbType.Uuid },
            { DbType.DateTime, NpgsqlDbType.Timestamp },
            { DbType.DateTime2, NpgsqlDbType.Timestamp },
            { DbType.Date, NpgsqlDbType.Timestamp },
            { DbType.Binary, NpgsqlDbType.Bytea },
            { DbType.Time, NpgsqlDbType.Time }
        };

        private readonly StandInParameterCollection _parameters = new StandInParameterCollection();
        private StandInConnection _connection;
        private StandInTransaction _transaction;

        public override string CommandText { get; set; } = string.Empty;

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (StandInConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = (StandInTransaction)value; }
        }

        /// <summary>
        /// Does nothing in this stub, while SqlCommand.Cancel asks the server to stop the command
        /// that is running.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing here, while SqlCommand.Prepare makes a prepared form of the command on the
        /// server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new StandInParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (var command = CreateInner())
                return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (var command = CreateInner())
                return command.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var command = CreateInner();
            try
            {
                return new StandInDataReader(command.ExecuteReader(behavior), command, TSqlRewriter.NameSpellings(CommandText));
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        private NpgsqlCommand CreateInner()
        {
            if (_connection == null)
                throw new InvalidOperationException("The command has no connection.");
            // Only text commands run here, unlike SqlCommand, which also runs commands of type
            // StoredProcedure.
            if (CommandType != CommandType.Text)
                throw new NotSupportedException("The SQL Server stand-in runs text commands only.");

            var command = new NpgsqlCommand(TSqlRewriter.Rewrite(CommandText, ColumnTypes), _connection.Inner, _transaction?.Inner)
            {
                CommandTimeout = CommandTimeout
            };
            foreach (StandInParameter p in _parameters)
                command.Parameters.Add(ToNpgsql(p));
            return command;
        }

        /// <summary>The PostgreSQL type names of the columns of the statement, asked without running it.</summary>
        private IList<string> ColumnTypes(string sql)
        {
            using (var command = new NpgsqlCommand(sql, _connection.Inner, _transaction?.Inner))
            {
                foreach (StandInParameter p in _parameters)
                    command.Parameters.Add(ToNpgsql(p));
                using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    return Enumerable.Range(0, reader.FieldCount).Select(reader.GetDataTypeName).ToList();
            }
        }

        private static NpgsqlParameter ToNpgsql(StandInParameter p)
        {
            var result = new NpgsqlParameter
            {
                ParameterName = p.ParameterName.TrimStart('@'),
                Direction = p.Direction
            };
            object value = p.Value ?? DBNull.Value;

            // A bool goes in as the integer 1 or 0 because bit columns are integers in PostgreSQL,
            // where SqlClient would send it as a bit.
            if (value is bool b)
            {
                result.NpgsqlDbType = NpgsqlDbType.Integer;
                result.Value = b ? 1 : 0;
            }
            else if (value is TimeSpan)
            {
                result.NpgsqlDbType = NpgsqlDbType.Time;
                result.Value = value;
            }
            else if (value is string || value is char)
            {
                result.NpgsqlDbType = NpgsqlDbType.Unknown;
                result.Value = value.ToString();
            }
            else if (value is DBNull)
            {
                NpgsqlDbType nullType;
                result.NpgsqlDbType = p.DbTypeSet && NullTypes.TryGetValue(p.DbType, out nullType) ? nullType : NpgsqlDbType.Unknown;
                result.Value = DBNull.Value;
            }
            else
            {
                result.Value = value;
            }
            return result;
        }
    }

    public sealed class StandInParameter : DbParameter
    {
        private DbType _dbType = DbType.String;

        internal bool DbTypeSet { get; private set; }

        public override DbType DbType
        {
            get { return _dbType; }
            set
            {
                _dbType = value;
                DbTypeSet = true;
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; } = string.Empty;

        public override int Size { get; set; }

        public override string SourceColumn { get; set; } = string.Empty;

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            _dbType = DbType.String;
            DbTypeSet = false;
        }
    }

    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<StandInParameter> _items = new List<StandInParameter>();

        public override int Count => _items.Count;

        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public override int Add(object value)
        {
            _items.Add((StandInParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
                Add(value);
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public override bool Contains(object value)
        {
            return _items.Contains(value as StandInParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return _items.IndexOf(value as StandInParameter);
        }

        public override int IndexOf(string parameterName)
        {
            string name = (parameterName ?? string.Empty).TrimStart('@');
            return _items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, (StandInParameter)value);
        }

        public override void Remove(object value)
        {
            _items.Remove(value as StandInParameter);
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            int index = IndexOf(parameterName);
            // A name that is not in the collection is ignored here, while SqlParameterCollection
            // throws IndexOutOfRangeException.
            if (index >= 0)
                _items.RemoveAt(index);
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = IndexOf(parameterName);
            // A name that is not in the collection gives null here, unlike SqlParameterCollection,
            // which throws IndexOutOfRangeException.
            return index < 0 ? null : _items[index];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = (StandInParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int index = IndexOf(parameterName);
            // A name that is not in the collection adds the parameter here, while
            // SqlParameterCollection throws IndexOutOfRangeException.
            if (index < 0)
                Add(value);
            else
                _items[index] = (StandInParameter)value;
        }
    }
}
