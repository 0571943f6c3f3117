using System;
using System.Collections.Generic;
using System.Data;
using DataLayer;
using time.track.utils;

namespace time.track.logic
{
    /// <summary>
    /// The queries that the portal and Core read as DataTables, and the links of employees to their absences
    /// and vacations. Every command runs on the data layer's repository, with its values as parameters.
    /// </summary>
    public class DbMethods
    {
        private readonly DataLayerDtos _database;

        public DbMethods(DataLayerDtos database)
        {
            _database = database;
        }

        #region TaskManagement

        /// <summary>
        /// The tasks given to the employee (EmployeesTaskManagement): code and codeName ("code - name").
        /// </summary>
        public DataTable GetEmployeesTaskManagement(string idEmployees)
        {
            string query = @"
                SELECT t.code, t.code + ' - ' + ISNULL(t.name, '') AS codeName
                FROM EmployeesTaskManagement et
                INNER JOIN TaskManagement t ON t.idTaskManagement = et.idTaskManagement
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL AND et.idEmployees = @IdEmployees
                ORDER BY t.code";

            return _database.GenericRepository.QueryDataTable(query, new Dictionary<string, object> { { "IdEmployees", Guid.Parse(idEmployees) } });
        }

        /// <summary>
        /// The tasks, with code and codeName ("code - name"): whose name holds <paramref name="name"/> (all for ""),
        /// the deleted ones or the live ones, all of them for an administrator and otherwise those given to the
        /// employee of the user <paramref name="idUsers"/>, only the tasks without a parent or only those with one.
        /// </summary>
        public DataTable getAllTaskManagement(string name, bool deleted, string idUsers, bool isAdmin, bool onlyParents, bool onlyChildren)
        {
            var parameters = new Dictionary<string, object>();
            string query = @"
                SELECT t.code, t.code + ' - ' + ISNULL(t.name, '') AS codeName
                FROM TaskManagement t
                WHERE " + (deleted ? "t.deletedAt IS NOT NULL" : "t.deletedAt IS NULL");

            if (!string.IsNullOrEmpty(name))
            {
                query += " AND t.name LIKE @Name";
                parameters.Add("Name", "%" + name + "%");
            }
            if (!isAdmin)
            {
                query += @" AND t.idTaskManagement IN (
                    SELECT et.idTaskManagement
                    FROM EmployeesTaskManagement et
                    INNER JOIN Users u ON u.idEmployees = et.idEmployees
                    WHERE et.deletedAt IS NULL AND u.idUsers = @IdUsers)";
                parameters.Add("IdUsers", Guid.Parse(idUsers));
            }
            if (onlyParents)
            {
                query += " AND t.idParent IS NULL";
            }
            if (onlyChildren)
            {
                query += " AND t.idParent IS NOT NULL";
            }
            query += " ORDER BY t.code";

            return _database.GenericRepository.QueryDataTable(query, parameters);
        }

        #endregion

        #region Employees parameters

        /// <summary>
        /// The parameters of the employee (EmployeesParameters): name and value.
        /// </summary>
        public DataTable GetEmployeesParameters(string idEmployees)
        {
            string query = @"
                SELECT ep.name, ep.value
                FROM EmployeesParameters ep
                WHERE ep.deletedAt IS NULL AND ep.idEmployees = @IdEmployees";

            return _database.GenericRepository.QueryDataTable(query, new Dictionary<string, object> { { "IdEmployees", Guid.Parse(idEmployees) } });
        }

        #endregion

        #region Temperature

        /// <summary>
        /// The temperature records taken from <paramref name="startDate"/> to <paramref name="endDate"/>, newest
        /// first: idTemperatureRecord, elevated, date, temperature and device (the device's name).
        /// Option 1 keeps the elevated temperatures only, option 2 the normal ones only, any other all of them.
        /// </summary>
        public DataTable GetTemperatureRecord(int option, DateTime startDate, DateTime endDate)
        {
            string query = @"
                SELECT tr.idTemperatureRecord, tr.elevated, tr.date, tr.temperature, ISNULL(d.name, '') AS device
                FROM TemperatureRecord tr
                LEFT JOIN Devices d ON d.idDevices = tr.device
                WHERE tr.deletedAt IS NULL AND tr.date BETWEEN @StartDate AND @EndDate";

            if (option == 1)
            {
                query += " AND tr.elevated = 1";
            }
            else if (option == 2)
            {
                query += " AND tr.elevated = 0";
            }
            query += " ORDER BY tr.date DESC";

            return _database.GenericRepository.QueryDataTable(query, new Dictionary<string, object> { { "StartDate", startDate }, { "EndDate", endDate } });
        }

        #endregion

        #region Proof of life

        // status of a proof of life: 0 suspended, 1 success (regular), 2 pending
        private const string ProofOfLifeFrom = @"
                FROM EmployeesProofOfLife p
                INNER JOIN Employees e ON e.idEmployees = p.idEmployees
                INNER JOIN Department d ON d.idDepartment = e.idDepartment
                WHERE p.deletedAt IS NULL AND e.deletedAt IS NULL";

        /// <summary>
        /// The proofs of life made from the day of <paramref name="startDate"/> to the day of <paramref name="endDate"/>
        /// by employees of the departments given: rhEmployeeNumber, name, department, DateProofOfLife,
        /// dateNextProofOfLife, notes and status. Option 1 keeps the suspended ones, 2 the successful ones,
        /// 3 the pending ones, any other all of them.
        /// </summary>
        public DataTable GetEmployeesProofOfLife(int optionSelected, DateTime startDate, DateTime endDate, List<Guid> departmentIds)
        {
            var parameters = new Dictionary<string, object> { { "StartDate", startDate.Date }, { "EndDate", SharedUtils.GetEndDay(endDate) } };
            string query = @"
                SELECT e.rhEmployeeNumber, e.name, d.name AS department, p.dateProofOfLife AS DateProofOfLife, p.dateNextProofOfLife, p.notes, p.status" +
                ProofOfLifeFrom + @"
                    AND p.dateProofOfLife BETWEEN @StartDate AND @EndDate" +
                DepartmentFilter(departmentIds, parameters);

            if (optionSelected >= 1 && optionSelected <= 3)
            {
                query += " AND p.status = @Status";
                parameters.Add("Status", optionSelected - 1);
            }
            query += " ORDER BY e.name, p.dateProofOfLife";

            return _database.GenericRepository.QueryDataTable(query, parameters);
        }

        /// <summary>
        /// The number of proofs of life of each day from the day of <paramref name="startDate"/> to the day of
        /// <paramref name="endDate"/>, by employees of the departments given: date and total.
        /// </summary>
        public DataTable GetEmployeesProofOfLifeTotalByDay(DateTime startDate, DateTime endDate, List<Guid> departmentIds)
        {
            var parameters = new Dictionary<string, object> { { "StartDate", startDate.Date }, { "EndDate", SharedUtils.GetEndDay(endDate) } };
            string query = @"
                SELECT CAST(p.dateProofOfLife AS date) AS date, COUNT(*) AS total" +
                ProofOfLifeFrom + @"
                    AND p.dateProofOfLife BETWEEN @StartDate AND @EndDate" +
                DepartmentFilter(departmentIds, parameters) + @"
                GROUP BY CAST(p.dateProofOfLife AS date)
                ORDER BY CAST(p.dateProofOfLife AS date)";

            return _database.GenericRepository.QueryDataTable(query, parameters);
        }

        /// <summary>
        /// The proofs of life of each year by employees of the departments given: year, totalPendent,
        /// totalSuspended and totalSuccess.
        /// </summary>
        public DataTable GetEmployeesProofOfLifeByYear(List<Guid> departmentIds)
        {
            var parameters = new Dictionary<string, object>();
            string query = @"
                SELECT YEAR(p.dateProofOfLife) AS year,
                    SUM(CASE WHEN p.status = 2 THEN 1 ELSE 0 END) AS totalPendent,
                    SUM(CASE WHEN p.status = 0 THEN 1 ELSE 0 END) AS totalSuspended,
                    SUM(CASE WHEN p.status = 1 THEN 1 ELSE 0 END) AS totalSuccess" +
                ProofOfLifeFrom +
                DepartmentFilter(departmentIds, parameters) + @"
                GROUP BY YEAR(p.dateProofOfLife)
                ORDER BY YEAR(p.dateProofOfLife)";

            return _database.GenericRepository.QueryDataTable(query, parameters);
        }

        /// <summary>
        /// The condition that keeps the employees of the departments given (none when the list is empty).
        /// </summary>
        private static string DepartmentFilter(List<Guid> departmentIds, Dictionary<string, object> parameters)
        {
            if (departmentIds == null || departmentIds.Count == 0)
                return " AND 1 = 0";

            var names = new List<string>();
            for (int i = 0; i < departmentIds.Count; i++)
            {
                names.Add("@IdDepartment" + i);
                parameters.Add("IdDepartment" + i, departmentIds[i]);
            }
            return " AND e.idDepartment IN (" + string.Join(", ", names) + ")";
        }

        #endregion

        #region Employees absences and vacations

        /// <summary>
        /// Links the absence to the employee (EmployeesAbsences).
        /// </summary>
        public bool AddEmployeesAbsences(string idEmployees, string idAbsences)
        {
            string query = @"
                INSERT INTO EmployeesAbsences (idEmployeesAbsences, idEmployees, idAbsences, createdAt)
                VALUES (@IdEmployeesAbsences, @IdEmployees, @IdAbsences, @CreatedAt)";

            return _database.GenericRepository.ExecuteCustom(query, new Dictionary<string, object>
            {
                { "IdEmployeesAbsences", Guid.NewGuid() },
                { "IdEmployees", Guid.Parse(idEmployees) },
                { "IdAbsences", Guid.Parse(idAbsences) },
                { "CreatedAt", DateTime.Now }
            }) > 0;
        }

        /// <summary>
        /// Removes the link of the vacation to the employee (EmployeesVacations), as the links are removed
        /// elsewhere: its deletedAt is set.
        /// </summary>
        public bool delEmployeeVacations(string idEmployees, string idVacations)
        {
            string query = @"
                UPDATE EmployeesVacations SET deletedAt = @DeletedAt
                WHERE deletedAt IS NULL AND idEmployees = @IdEmployees AND idVacations = @IdVacations";

            return _database.GenericRepository.ExecuteCustom(query, new Dictionary<string, object>
            {
                { "DeletedAt", DateTime.Now },
                { "IdEmployees", Guid.Parse(idEmployees) },
                { "IdVacations", Guid.Parse(idVacations) }
            }) > 0;
        }

        #endregion
    }
}
