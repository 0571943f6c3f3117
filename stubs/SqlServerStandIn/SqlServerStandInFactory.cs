// SQL Server stand-in: an ADO.NET provider that takes the place of System.Data.SqlClient on a
// machine without SQL Server. Every command goes to PostgreSQL through Npgsql; the T-SQL forms
// that the project's SQL uses are rewritten on the way (TSqlRewriter), and the T-SQL functions that
// PostgreSQL can hold itself are created in the database with the schema (SchemaInstaller).
// The settings name it as the provider of a connection string:
//   <add name="TimeTrack" providerName="SqlServerStandIn" connectionString="Host=127.0.0.1;..." />
// and register it under system.data/DbProviderFactories (invariant SqlServerStandIn, type
// "SqlServerStandIn.SqlServerStandInFactory, SqlServerStandIn"). The connection string is
// Npgsql's (Host, Port, Username, Password, Database). SchemaInstaller.Apply creates the database
// and applies the T-SQL schema file to it.
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServerStandIn";

        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new StandInParameter();
        }
    }
}
