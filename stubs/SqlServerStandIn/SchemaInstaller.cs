// Part of the SQL Server stand-in (stubs/SqlServerStandIn): applies the project's T-SQL schema file
// to PostgreSQL. Apply creates the database when it is missing, empties it (schema public is made
// anew), creates the T-SQL functions that PostgreSQL can hold itself, and runs the schema file
// batch by batch (batches split at GO lines) through the stand-in, which maps the T-SQL types
// (uniqueidentifier → uuid, datetime → timestamp, nvarchar(n) → varchar(n), nvarchar(max) → text,
// bit → integer, varbinary → bytea, ...). Tests and the start call it once:
//   SchemaInstaller.Apply("Host=127.0.0.1;Username=postgres;Password=postgres;Database=timetrack", "001_DataLayer/Schema.sql");
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public static class SchemaInstaller
    {
        /// <summary>
        /// The T-SQL functions and the text + operator, as PostgreSQL functions. Bit values are
        /// integers, DATEPART's unit comes as text (TSqlRewriter quotes it), and CONVERT with a
        /// style becomes convert_style. ISNULL takes the type of its first argument, as in T-SQL
        /// (ISNULL(text, 0) is text, ISNULL(datetime, '') is 1900-01-01).
        /// </summary>
        private const string TSqlFunctions = @"
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE FUNCTION isnull(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE FUNCTION isnull(text, bigint) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2::text)';
CREATE FUNCTION isnull(timestamp, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
    'SELECT COALESCE($1, CASE WHEN $2 = '''' THEN TIMESTAMP ''1900-01-01'' ELSE $2::timestamp END)';
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT LOCALTIMESTAMP::timestamp';
CREATE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE FUNCTION datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE
        WHEN lower($1) IN ('year', 'yy', 'yyyy') THEN extract(year FROM $2)
        WHEN lower($1) IN ('quarter', 'qq', 'q') THEN extract(quarter FROM $2)
        WHEN lower($1) IN ('month', 'mm', 'm') THEN extract(month FROM $2)
        WHEN lower($1) IN ('dayofyear', 'dy', 'y') THEN extract(doy FROM $2)
        WHEN lower($1) IN ('day', 'dd', 'd') THEN extract(day FROM $2)
        WHEN lower($1) IN ('weekday', 'dw', 'w') THEN extract(dow FROM $2) + 1
        WHEN lower($1) IN ('hour', 'hh') THEN extract(hour FROM $2)
        WHEN lower($1) IN ('minute', 'mi', 'n') THEN extract(minute FROM $2)
        WHEN lower($1) IN ('second', 'ss', 's') THEN floor(extract(second FROM $2))
        WHEN lower($1) IN ('millisecond', 'ms') THEN floor(extract(milliseconds FROM $2))::integer % 1000
    END::integer $$;
CREATE FUNCTION datepart(text, time) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT datepart($1, DATE ''1900-01-01'' + $2)';
CREATE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::integer';
CREATE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::integer';
CREATE FUNCTION stuff(text, integer, integer, text) RETURNS text LANGUAGE sql IMMUTABLE AS
    'SELECT CASE WHEN $2 < 1 OR $2 > length($1) THEN NULL ELSE overlay($1 PLACING $4 FROM $2 FOR $3) END';
CREATE FUNCTION ltrim(bigint) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';
CREATE FUNCTION convert_style(timestamp, integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $2
        WHEN 23 THEN to_char($1, 'YYYY-MM-DD')
        WHEN 120 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS')
        WHEN 121 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS.MS')
        WHEN 103 THEN to_char($1, 'DD/MM/YYYY')
        WHEN 108 THEN to_char($1, 'HH24:MI:SS')
        WHEN 112 THEN to_char($1, 'YYYYMMDD')
        ELSE $1::text
    END $$;
CREATE FUNCTION tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_concat);
";

        public static void Apply(string connectionString, string schemaPath)
        {
            string script = File.ReadAllText(schemaPath);
            var target = new NpgsqlConnectionStringBuilder(connectionString);
            var admin = new NpgsqlConnectionStringBuilder(connectionString) { Database = "postgres", Pooling = false };

            using (var connection = new NpgsqlConnection(admin.ConnectionString))
            {
                connection.Open();
                using (var exists = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", connection))
                {
                    exists.Parameters.AddWithValue("name", target.Database);
                    if (exists.ExecuteScalar() == null)
                    {
                        using (var create = new NpgsqlCommand("CREATE DATABASE \"" + target.Database.Replace("\"", "\"\"") + "\"", connection))
                            create.ExecuteNonQuery();
                    }
                }
            }

            using (var connection = new StandInConnection(connectionString))
            {
                connection.Open();
                using (var reset = new NpgsqlCommand("DROP SCHEMA IF EXISTS public CASCADE; CREATE SCHEMA public;" + TSqlFunctions, connection.Inner))
                    reset.ExecuteNonQuery();

                var batches = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                    .Where(b => b.Trim().Length > 0);
                foreach (var batch in batches)
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = batch;
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (PostgresException ex)
                        {
                            throw new InvalidOperationException("Schema batch failed: " + ex.MessageText + Environment.NewLine + TSqlRewriter.Rewrite(batch), ex);
                        }
                    }
                }
            }
        }
    }
}
