using System;
using System.Configuration;
using System.IO;
using System.Linq;
using DataLayer;
using SqlServerStandIn;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The tests' database, shared by the test classes of the "Database" collection: the schema
    /// (001_DataLayer/Schema.sql, copied beside the tests) is applied once, through the SQL Server
    /// stand-in, to the databases of the TimeTrack and TimeTrackCloud connection strings of
    /// App.config.
    /// </summary>
    public sealed class DatabaseFixture
    {
        public DatabaseFixture()
        {
            ConnectionString = ConfigurationManager.ConnectionStrings["TimeTrack"].ConnectionString;
            CloudConnectionString = ConfigurationManager.ConnectionStrings["TimeTrackCloud"].ConnectionString;

            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql");
            foreach (var connectionString in new[] { ConnectionString, CloudConnectionString }.Distinct())
                SchemaInstaller.Apply(connectionString, schema);

            Database = new DataLayerDtos(ConnectionString, CloudConnectionString);
        }

        public string ConnectionString { get; }

        public string CloudConnectionString { get; }

        public DataLayerDtos Database { get; }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
