// Part of the SQL Server stand-in (stubs/SqlServerStandIn): the rows that PostgreSQL returns, with
// each column named as the T-SQL text spelled it (PostgreSQL gives plain names back in lower
// case; SQL Server keeps the spelling, and dynamic rows are read by it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class StandInDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader _inner;
        private readonly NpgsqlCommand _command;
        private readonly Dictionary<string, string> _spellings;

        internal StandInDataReader(NpgsqlDataReader inner, NpgsqlCommand command, Dictionary<string, string> spellings)
        {
            _inner = inner;
            _command = command;
            _spellings = spellings;
        }

        public override int Depth => _inner.Depth;

        public override int FieldCount => _inner.FieldCount;

        public override bool HasRows => _inner.HasRows;

        public override bool IsClosed => _inner.IsClosed;

        public override int RecordsAffected => _inner.RecordsAffected;

        public override object this[int ordinal] => GetValue(ordinal);

        public override object this[string name] => GetValue(GetOrdinal(name));

        public override string GetName(int ordinal)
        {
            string name = _inner.GetName(ordinal);
            return _spellings.TryGetValue(name.ToLowerInvariant(), out string spelled) ? spelled : name;
        }

        /// <summary>
        /// Only a case-insensitive search is made, and the first match wins. SqlDataReader tries an
        /// exact-case match first, so with two columns that differ only in case the two can pick
        /// different ordinals.
        /// </summary>
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);

        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);

        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);

        public override int GetValues(object[] values) => _inner.GetValues(values);

        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);

        /// <summary>
        /// Bit columns are integers here, so Convert.ToBoolean maps 0 to false and any other number
        /// to true. These Convert-based getters accept any convertible column type, where
        /// SqlDataReader's typed getters throw InvalidCastException.
        /// </summary>
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(_inner.GetValue(ordinal));

        public override byte GetByte(int ordinal) => Convert.ToByte(_inner.GetValue(ordinal));

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);

        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(_inner.GetValue(ordinal));

        public override double GetDouble(int ordinal) => Convert.ToDouble(_inner.GetValue(ordinal));

        public override float GetFloat(int ordinal) => Convert.ToSingle(_inner.GetValue(ordinal));

        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);

        public override short GetInt16(int ordinal) => Convert.ToInt16(_inner.GetValue(ordinal));

        public override int GetInt32(int ordinal) => Convert.ToInt32(_inner.GetValue(ordinal));

        public override long GetInt64(int ordinal) => Convert.ToInt64(_inner.GetValue(ordinal));

        public override string GetString(int ordinal) => _inner.GetString(ordinal);

        public override DataTable GetSchemaTable()
        {
            var table = _inner.GetSchemaTable();
            if (table != null && table.Columns.Contains("ColumnName"))
            {
                foreach (DataRow row in table.Rows)
                {
                    string name = row["ColumnName"] as string;
                    if (name != null && _spellings.TryGetValue(name.ToLowerInvariant(), out string spelled))
                        row["ColumnName"] = spelled;
                }
            }
            return table;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        public override bool NextResult() => _inner.NextResult();

        public override bool Read() => _inner.Read();

        public override void Close()
        {
            _inner.Close();
        }

        /// <summary>
        /// Disposing the reader also disposes the Npgsql command it came from, which a
        /// SqlDataReader does not do to its SqlCommand.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
                _command.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
