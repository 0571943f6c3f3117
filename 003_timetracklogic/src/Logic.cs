using System;
using DataLayer;

namespace time.track.logic
{
    /// <summary>
    /// Everything the logic of one session works with: the database on the local and cloud connection strings,
    /// the system parameters, the lookup tables, the user the session belongs to and the Core that runs on them.
    /// </summary>
    public class Logic
    {
        public DataLayerDtos Database { get; }

        public Core Core { get; }

        public DbMethods DbMethods { get; }

        public AuxiliarTables AuxiliarTables { get; }

        public Parameters Parameters { get; }

        /// <summary>
        /// The user the session belongs to; null when the logic works for no user or the user is not found.
        /// </summary>
        public EmployeeDetails EmployeeDetails { get; }

        public bool UseCloud { get; }

        public string ClientId { get; }

        public Logic(string connectionString, string cloudConnectionString, Guid? idUsers = null, bool useCloud = false, string clientId = "")
        {
            UseCloud = useCloud;
            ClientId = clientId ?? "";

            Database = new DataLayerDtos(connectionString, cloudConnectionString);
            DbMethods = new DbMethods(Database);
            Parameters = new Parameters(Database);
            AuxiliarTables = new AuxiliarTables(Database);

            if (idUsers.HasValue)
            {
                var user = Database.GetUserDto(idUsers.Value);
                if (user != null)
                {
                    EmployeeDetails = new EmployeeDetails(Database, user);
                }
            }

            Core = new Core(this);
        }
    }
}
