/*
 * Holds data-access methods of the partial DataLayerDtos class: a headcount summed across the
 * databases listed in a cloud accounts table, name/value upserts for per-employee rows, alert and
 * approval lookups, and people-count and zone-capacity reports. Most methods send SQL text through
 * the shared GenericRepository and map the rows to DTOs. The headcount instead opens a repository
 * on CloudConnectionString and then one per account connection string. The report queries splice
 * in dates formatted as 'yyyy-MM-dd HH:mm:ss', GUID lists rendered by SharedUtils, and value
 * expressions picked from an int type code, and each starts with SET DATEFORMAT ymd so those
 * literals are read as year-month-day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Retorna a soma do numero de funcionarios cadastrados nos outros bancos (clientes) registrados na base cloud.
        /// A base cloud deve conter registros em Accounts com ConnectionString apontando para outros DBs; consideramos
        /// apenas as contas do tipo TIMETRACK_CLOUD com state > 0 e ainda não expiradas.
        /// </summary>
        public int GetNumberOfUsersCloud()
        {
            // The running sum starts at zero, and zero is what comes back when no cloud connection
            // string is configured or the accounts query fails before anything is counted.
            int total = 0;
            if (string.IsNullOrWhiteSpace(CloudConnectionString)) return total;

            // The outer try covers the accounts query. A failure there is logged and the method
            // still returns normally with the current total.
            try
            {
                // This repository points at the cloud database only, not at the class's own
                // GenericRepository, so the account list is read from a different database than
                // the other methods use.
                var cloudRep = new Repositories.GenericRepository(CloudConnectionString);
                // Keeps accounts of type TIMETRACK_CLOUD with state above zero and ExpirationDate
                // not before DateTime.Today, which is today's midnight, so an account expiring
                // today is still counted. A null result becomes an empty list and the total stays
                // 0.
                var products = cloudRep.QueryCustom<dynamic>(
          @"SELECT ConnectionString
                          FROM Accounts
                          WHERE AccountType_id = @AccountType
                            AND state > 0
                            AND ExpirationDate >= @Today",
          new { AccountType = "TIMETRACK_CLOUD", Today = DateTime.Today })?.ToList() ?? new System.Collections.Generic.List<dynamic>();

                // Each account is counted on its own, and its count is added to the total only if
                // its query succeeds.
                foreach (var prod in products)
                {
                    // The inner try isolates one account: a bad connection string or an
                    // unreachable database is logged, that account adds nothing, and the loop goes
                    // on. Example: accounts returning 10, an exception, and 5 give a total of 15.
                    try
                    {
                        // assume each record has property 'ConnectionString'
                        var prodDict = prod as System.Collections.Generic.IDictionary<string, object>;
                        string prodConn = null;
                        // The connection string is read through a dictionary view of the row. If
                        // the row cannot be viewed that way or has no ConnectionString key,
                        // prodConn stays null and the next line skips the account.
                        if (prodDict != null && prodDict.ContainsKey("ConnectionString")) prodConn = prodDict["ConnectionString"]?.ToString();
                        if (string.IsNullOrWhiteSpace(prodConn)) continue;

                        // A new repository is built for every account, against that account's own
                        // database.
                        var prodRep = new Repositories.GenericRepository(prodConn);
                        // Counts Employees rows that are not soft-deleted, are enabled, have a
                        // nonzero number and a typeOfApproval of 0, 3 or 4. The row whose id
                        // equals Oids.idEmployee is left out.
                        var QueryCountUsers = @"SELECT COUNT(*)
                                                        FROM Employees
                                                        WHERE deletedAt IS NULL
                                                          AND enable = 1
                                                          AND number <> 0
                                                          AND idEmployees <> @ExcludedId
                                                          AND typeOfApproval IN (0,3,4)";
                        // The scalar is read as int?, so a null result can be turned into 0 when
                        // it is added below.
                        var countUsers = prodRep.QueryScalar<int?>(QueryCountUsers, new { ExcludedId = Oids.idEmployee });

                        total += countUsers ?? 0;
                    }
                    catch (Exception ex)
                    {
                        Shared.Log.Error("", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Shared.Log.Error("", ex);
            }

            // Sum of the per-account counts that succeeded.
            return total;
        }

        /// <summary>
        /// Upsert employee parameters for a given employee.
        /// Each entry is KeyValue: parameter name (string) -> value (string).
        /// </summary>
        public bool UpsertEmployeeParameters(Guid idEmployees, IList<KeyValuePair<string, string>> entries)
        {
            // A null or empty list counts as success and touches no database.
            if (entries == null || entries.Count == 0) return true;
            // overall starts true and is AND-ed with every write. One failed write makes the
            // result false, but the remaining entries are still processed. Exceptions from the
            // repository are not caught here and stop the loop.
            var overall = true;

            foreach (var kv in entries)
            {
                // A null key or value is stored as an empty string, so a null name matches an
                // existing row whose name is empty.
                var name = kv.Key ?? string.Empty;
                var value = kv.Value ?? string.Empty;

                // The name match is case-insensitive because LOWER is applied on both sides, so
                // "Rate" finds a row named "rate". TOP 1 without ORDER BY means that if several
                // live rows share a name, only one of them, in no set order, is looked at.
                var existing = GenericRepository.QueryCustom<EmployeeParameterDto>(
         @"SELECT TOP 1 *
                          FROM EmployeesParameters
                          WHERE deletedAt IS NULL
                            AND idEmployees = @IdEmployees
                            AND LOWER(name) = LOWER(@Name)",
         new { IdEmployees = idEmployees, Name = name }).FirstOrDefault();

                if (existing != null)
                {
                    // This C# string comparison is ordinal and case-sensitive, so changing "Yes"
                    // to "yes" counts as a change. An unchanged value causes no write and leaves
                    // overall as it was.
                    if (existing.Value != value)
                    {
                        existing.Value = value;
                        // UpdatedAt is set from local server time, not UTC.
                        existing.UpdatedAt = DateTime.Now;
                        overall &= GenericRepository.Update(existing);
                    }
                }
                else
                {
                    // A new row keeps the name exactly as passed, casing included, and sets
                    // CreatedAt, leaving UpdatedAt unset.
                    var toInsert = new EmployeeParameterDto
                    {
                        IdEmployees = idEmployees,
                        Name = name,
                        Value = value,
                        CreatedAt = DateTime.Now
                    };
                    overall &= GenericRepository.Insert(toInsert);
                }
            }

            // Example: entries A (unchanged), B (update returns true) and C (insert returns false)
            // give false, while B's change is still written.
            return overall;
        }

        /// <summary>
        /// Uses the same per-entry upsert as UpsertEmployeeParameters, but on EmployeesPackageHours
        /// rows through EmployeePackageHourDto. Names match case-insensitively, values compare
        /// case-sensitively, unchanged values are skipped, and the result is false if any insert or
        /// update returns false.
        /// </summary>
        public bool UpsertEmployeePackageHours(Guid idEmployees, IList<KeyValuePair<string, string>> entries)
        {
            if (entries == null || entries.Count == 0) return true;
            var overall = true;

            foreach (var kv in entries)
            {
                var name = kv.Key ?? string.Empty;
                var value = kv.Value ?? string.Empty;

                // As with parameters, only the first live row with a matching name is read. A
                // duplicate name later in the same entries list is looked up again in the table,
                // not among the entries already handled.
                var existing = GenericRepository.QueryCustom<EmployeePackageHourDto>(
         @"SELECT TOP 1 *
                          FROM EmployeesPackageHours
                          WHERE deletedAt IS NULL
                            AND idEmployees = @IdEmployees
                            AND LOWER(name) = LOWER(@Name)",
         new { IdEmployees = idEmployees, Name = name }).FirstOrDefault();

                if (existing != null)
                {
                    // No write happens when the stored value already equals the new one exactly.
                    if (existing.Value != value)
                    {
                        existing.Value = value;
                        existing.UpdatedAt = DateTime.Now;
                        overall &= GenericRepository.Update(existing);
                    }
                }
                else
                {
                    var toInsert = new EmployeePackageHourDto
                    {
                        IdEmployees = idEmployees,
                        Name = name,
                        Value = value,
                        CreatedAt = DateTime.Now
                    };
                    overall &= GenericRepository.Insert(toInsert);
                }
            }

            return overall;
        }

        /// <summary>
        /// Returns each active, non-deleted alert of the given alert type that is linked to the
        /// employee, paired with its non-deleted EmployeesAlerts link row. The list is empty when
        /// there are none.
        /// </summary>
        public List<EmployeeAlertWithAlertDto> GetEmployeeAlertWithAlertListDto(Guid idEmployee, Guid idAlertType)
        {
            // The two GUIDs are placed into the SQL text in quotes. The constant column '' AS
            // Split1 marks where the Alerts columns end and the EmployeesAlerts columns begin.
            var Query = $@"
                SET DATEFORMAT ymd
                SELECT a.*, '' AS Split1, ea.*
                FROM Alerts a
                JOIN EmployeesAlerts ea ON ea.idAlerts = a.idAlerts
                WHERE a.deletedAt IS NULL AND ea.deletedAt IS NULL
                    AND a.active = 1
                    AND ea.idEmployees = '{idEmployee}'
                    AND a.idAlertType = '{idAlertType}'; ";

            // The types array sets the order of the objects handed to the mapper: objects[0] holds
            // the Alerts part and objects[1] the EmployeesAlerts part. splitOn names the marker
            // column that separates them.
            var Result = GenericRepository.QueryMultipleObjects<EmployeeAlertWithAlertDto>(Query,
      new[] { typeof(AlertDto), typeof(EmployeeAlertDto) },
        (objects) =>
        {
            var alert = (AlertDto)objects[0];
            var employeeAlert = (EmployeeAlertDto)objects[1];
            return new EmployeeAlertWithAlertDto
            {
                Alert = alert,
                EmployeeAlert = employeeAlert
            };
        }, splitOn: "Split1");

            // The lazily produced sequence is materialised here, so the query and the mapping run
            // before the method returns.
            return Result.ToList();
        }

        /// <summary>
        /// Lists every non-deleted EmployeesAlerts row for one alert, whatever the employee. The
        /// list is empty when none exist.
        /// </summary>
        public List<EmployeeAlertDto> GetEmployeeAlertListDtoByAlert(Guid idAlerts)
        {
            var Query = $@"
                SET DATEFORMAT ymd
                SELECT ea.*
                FROM EmployeesAlerts ea
                WHERE ea.deletedAt IS NULL 
                  AND ea.idAlerts = '{idAlerts}'";

            var result = GenericRepository.QueryCustom<EmployeeAlertDto>(Query);
            return result.ToList();
        }

        /// <summary>
        /// Returns the first non-deleted approval with the given idGeneral, or null when there is
        /// none. There is no ORDER BY, so if several rows match, which one comes back is not
        /// defined.
        /// </summary>
        public ApprovalDto GetApprovalDtoByIdGeneral(Guid idGeneral)
        {
            var query = $@"
                SET DATEFORMAT ymd
                SELECT a.*
                FROM Approvals a
                WHERE a.deletedAt IS NULL 
                  AND a.idGeneral = '{idGeneral}'";

            var result = GenericRepository.QueryCustom<ApprovalDto>(query);
            return result.FirstOrDefault();
        }



        /// <summary>
        /// Builds the dashboard list of count records with their device and access-zone names for a
        /// date range, optionally narrowed to one device and to a set of zones.
        /// </summary>
        public List<DashboardCountPeopleDto> GetDashboardCountPeopleListDto(DateTime startDate, DateTime endDate, Guid? idDevices, List<Guid> idAccessZones)
        {
            // Optional filters are added to this string and appended after the date-range
            // condition, so each must start with AND.
            string QueryDevice = "";

            // A null device id means no device filter.
            if (idDevices != null)
            {
                QueryDevice += $" AND c.idDevices = '{idDevices}'";
            }
            // An empty zone list adds no zone filter. A non-empty one is rendered by SharedUtils
            // into the IN list.
            if(idAccessZones.Count > 0)
            {
                QueryDevice += " AND az.idAccessZones IN (" + SharedUtils.ListGuidToStringSql(idAccessZones) + ")";
            }

            // Only typeRegister 0 records are read, between the two bounds inclusive. The join
            // through AccessZonesDevices gives one row per zone for each record, so a device in
            // two zones shows each record twice. NumberEntryExit and MovimentTypeImg always come
            // back as 0, and rows are ordered newest first.
            var Query = @"
                SET DATEFORMAT ymd
                SELECT c.idCountPeople, d.idDevices, az.idAccessZones, c.entryValue, c.exitValue, c.registerDate, 0 as NumberEntryExit, d.name as Device, 0 as MovimentTypeImg, az.name as zone
                FROM CountPeople c
                JOIN Devices as d ON c.idDevices = d.idDevices
                JOIN AccessZonesDevices ad ON d.idDevices = ad.idDevices
                JOIN AccessZones az ON az.idAccessZones = ad.idAccessZones
                WHERE c.deletedAt IS NULL AND d.deletedAt IS NULL AND ad.deletedAt IS NULL 
                AND c.typeRegister = 0 AND c.registerDate BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + "' " + QueryDevice + @"
                ORDER BY c.registerDate DESC;";

            var Result = GenericRepository.QueryCustom<DashboardCountPeopleDto>(Query);

            return Result.ToList();
        }



        /// <summary>
        /// Returns non-deleted capacity log entries for the given zones whose createdAt falls
        /// within the range inclusive, newest first, each with the zone's name.
        /// </summary>
        public List<ReportAccessZonesCapacityDto> GetReportAccessZonesCapacityListDto(List<Guid> idAccessZones, DateTime startDate, DateTime endDate)
        {
            // updatedAt falls back to createdAt when it was never set. status 0 maps to one fixed
            // text and any other status to the other. The comma join with the equality in WHERE
            // works as an inner join on idAccessZones.
            var Query = @"
                SET DATEFORMAT ymd
                SELECT azcl.status, azcl.actualCapacity, azcl.actualMaxCapacity, azcl.createdAt, ISNULL(azcl.updatedAt, azcl.createdAt) as updatedAt, az.name, CASE WHEN azcl.[status] = 0 then 'Lotação livre' ELSE 'Lotação máxima atingida' END AS statusText
                FROM AccessZonesCapacityLog azcl, AccessZones az
                WHERE azcl.deletedAt IS NULL AND azcl.idAccessZones = az.idAccessZones AND az.idAccessZones in (" + SharedUtils.ListGuidToStringSql(idAccessZones) + @") 
                AND azcl.createdAt BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                ORDER BY azcl.createdAt desc ;";

            var Result = GenericRepository.QueryCustom<ReportAccessZonesCapacityDto>(Query);

            return Result.ToList();
        }

        /// <summary>
        /// Hourly breakdown for a single calendar day of typeRegister 1 records. The device filter
        /// uses listIdDevices when it has items, otherwise idDevices, and covers all devices when
        /// both are empty. type selects entries, exits or both.
        /// </summary>
        public List<ReportCountPeopleDto> GetReportCountPeopleListDto(Guid? idDevices, List<Guid> listIdDevices, DateTime date, int type)
        {
            string QueryDevice = "";

            if (idDevices != null)
            {
                // The filter is assigned, not appended, so the list check below replaces it when
                // both are given.
                QueryDevice = $"AND c.idDevices = '{idDevices}'";
            }

            if (listIdDevices.Count > 0)
            {
                // A non-empty list overrides the single-device filter set above.
                QueryDevice = "AND c.idDevices IN (" + SharedUtils.ListGuidToStringSql(listIdDevices) + ")";
            }

            // Entries are summed by default. type 1 gives the same result, type 2 sums exits, and
            // type 3 sums both, so an hour with entries 4 and exits 3 gives 7. Any other code
            // falls back to entries.
            string typeQuery = "SUM(c.entryValue)";

            if (type == 1)
            {
                typeQuery = "SUM(c.entryValue) ";
            }
            else if (type == 2)
            {
                typeQuery = "SUM(c.exitValue) ";
            }
            else if (type == 3)
            {
                typeQuery = "(SUM(c.entryValue) + SUM(c.exitValue)) ";
            }

            // Each H column is its own subquery over the window HH:00:00 to HH:59:59 of the date,
            // using the same filters, and ISNULL turns an empty hour into 0. 'total' covers the
            // whole day. The subqueries do not depend on the outer row, so the outer FROM and
            // GROUP BY only decide whether a row appears: one row when the day has a matching
            // record, otherwise none. device is always empty.
            var Query = $@" SET DATEFORMAT ymd  
            SELECT 
            CONVERT(varchar(10), CAST(c.registerDate AS DATE), 23) AS Date,
            '' as device,
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 00:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 00:59:59' {QueryDevice}), 0) as 'H0',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 01:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 01:59:59' {QueryDevice}), 0) as 'H1',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 02:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 02:59:59' {QueryDevice}), 0) as 'H2',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 03:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 03:59:59' {QueryDevice}), 0) as 'H3',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 04:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 04:59:59' {QueryDevice}), 0) as 'H4',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 05:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 05:59:59' {QueryDevice}), 0) as 'H5',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 06:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 06:59:59' {QueryDevice}), 0) as 'H6',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 07:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 07:59:59' {QueryDevice}), 0) as 'H7',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 08:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 08:59:59' {QueryDevice}), 0) as 'H8',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 09:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 09:59:59' {QueryDevice}), 0) as 'H9',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 10:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 10:59:59' {QueryDevice}), 0) as 'H10',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 11:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 11:59:59' {QueryDevice}), 0) as 'H11',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 12:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 12:59:59' {QueryDevice}), 0) as 'H12',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 13:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 13:59:59' {QueryDevice}), 0) as 'H13',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 14:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 14:59:59' {QueryDevice}), 0) as 'H14',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 15:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 15:59:59' {QueryDevice}), 0) as 'H15',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 16:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 16:59:59' {QueryDevice}), 0) as 'H16',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 17:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 17:59:59' {QueryDevice}), 0) as 'H17',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 18:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 18:59:59' {QueryDevice}), 0) as 'H18',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 19:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 19:59:59' {QueryDevice}), 0) as 'H19',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 20:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 20:59:59' {QueryDevice}), 0) as 'H20',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 21:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 21:59:59' {QueryDevice}), 0) as 'H21',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 22:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 22:59:59' {QueryDevice}), 0) as 'H22',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 23:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 23:59:59' {QueryDevice}), 0) as 'H23',
            ISNULL((SELECT {typeQuery} FROM CountPeople c WHERE c.deletedAt IS NULL AND c.typeRegister = 1 AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 00:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 23:59:59' {QueryDevice}), 0) as 'total'
            FROM CountPeople c
            WHERE c.deletedAt IS NULL
            AND c.typeRegister = 1
            AND c.registerDate BETWEEN '{SharedUtils.DateTimeToStringOnlyDate(date)} 00:00:00' AND '{SharedUtils.DateTimeToStringOnlyDate(date)} 23:59:59' {QueryDevice}
            GROUP BY CAST(c.registerDate AS DATE) ";

            // The result is a list with at most one row, since the grouping is by the one
            // requested date.
            var Result = GenericRepository.QueryCustom<ReportCountPeopleDto>(Query);

            return Result.ToList();
        }

        // Report with device name, grouped by day and device
        public List<ReportCountPeopleDto> GetReportCountPeopleListDto(List<Guid> listIdDevices, DateTime startDate, DateTime endDate, int type)
        {
            string typeValue;
            // Picks the per-record value to add up. type 1 and any unknown code use entryValue, 2
            // uses exitValue, and 3 uses their sum per record.
            switch(type)
            {
                case 1:
                    typeValue = "c.entryValue";
                    break;
                case 2:
                    typeValue = "c.exitValue";
                    break;
                case 3:
                    typeValue = "(c.entryValue + c.exitValue)";
                    break;
                default:
                    typeValue = "c.entryValue";
                    break;
            }

            // Works in a single pass: DATEPART(HOUR) sends each record's value to exactly one of
            // H0 to H23, and Total adds them all. Rows are grouped by day and device name and may
            // cover many days. Example: a record at 14:30 with entry 5 and exit 2 under type 3
            // adds 7 to H14 and to Total for its day and device. Devices that share a name fall
            // into one row.
            var Query = $@"
        SET DATEFORMAT ymd;
        SELECT 
            CONVERT(varchar(10), CAST(c.registerDate AS DATE), 23) AS Date,
            d.name AS DeviceName,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 0 THEN {typeValue} ELSE 0 END) AS H0,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 1 THEN {typeValue} ELSE 0 END) AS H1,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 2 THEN {typeValue} ELSE 0 END) AS H2,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 3 THEN {typeValue} ELSE 0 END) AS H3,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 4 THEN {typeValue} ELSE 0 END) AS H4,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 5 THEN {typeValue} ELSE 0 END) AS H5,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 6 THEN {typeValue} ELSE 0 END) AS H6,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 7 THEN {typeValue} ELSE 0 END) AS H7,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 8 THEN {typeValue} ELSE 0 END) AS H8,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 9 THEN {typeValue} ELSE 0 END) AS H9,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 10 THEN {typeValue} ELSE 0 END) AS H10,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 11 THEN {typeValue} ELSE 0 END) AS H11,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 12 THEN {typeValue} ELSE 0 END) AS H12,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 13 THEN {typeValue} ELSE 0 END) AS H13,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 14 THEN {typeValue} ELSE 0 END) AS H14,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 15 THEN {typeValue} ELSE 0 END) AS H15,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 16 THEN {typeValue} ELSE 0 END) AS H16,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 17 THEN {typeValue} ELSE 0 END) AS H17,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 18 THEN {typeValue} ELSE 0 END) AS H18,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 19 THEN {typeValue} ELSE 0 END) AS H19,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 20 THEN {typeValue} ELSE 0 END) AS H20,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 21 THEN {typeValue} ELSE 0 END) AS H21,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 22 THEN {typeValue} ELSE 0 END) AS H22,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 23 THEN {typeValue} ELSE 0 END) AS H23,
            SUM({typeValue}) AS Total
        FROM CountPeople c
        INNER JOIN Devices d ON c.idDevices = d.idDevices
        WHERE c.deletedAt IS NULL
          AND d.deletedAt IS NULL
          AND c.typeRegister = 1
          AND c.registerDate BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
          AND c.idDevices IN ({SharedUtils.ListGuidToStringSql(listIdDevices)})
        GROUP BY CAST(c.registerDate AS DATE), d.name
        ORDER BY Date, DeviceName;";

            // Rows come back ordered by date and then by device name, as the ORDER BY sets.
            var Result = GenericRepository.QueryCustom<ReportCountPeopleDto>(Query);
            return Result.ToList();
        }

        // Report aggregated by date only
        public List<ReportCountPeopleDto> GetReportCountPeopleByDayListDto(List<Guid> listIdDevices, DateTime startDate, DateTime endDate, int type)
        {
            // Same type mapping as the per-device report, with entryValue as the fallback.
            string typeValue;
            switch(type)
            {
                case 1:
                    typeValue = "c.entryValue";
                    break;
                case 2:
                    typeValue = "c.exitValue";
                    break;
                case 3:
                    typeValue = "(c.entryValue + c.exitValue)";
                    break;
                default:
                    typeValue = "c.entryValue";
                    break;
            }

            // Same hour bucketing as the per-device report, but grouped only by day, so every
            // selected device's counts for a date merge into one row. The join with Devices still
            // drops records whose device is soft-deleted.
            var Query = $@"
        SET DATEFORMAT ymd;
        SELECT 
            CONVERT(varchar(10), CAST(c.registerDate AS DATE), 23) AS Date,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 0 THEN {typeValue} ELSE 0 END) AS H0,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 1 THEN {typeValue} ELSE 0 END) AS H1,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 2 THEN {typeValue} ELSE 0 END) AS H2,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 3 THEN {typeValue} ELSE 0 END) AS H3,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 4 THEN {typeValue} ELSE 0 END) AS H4,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 5 THEN {typeValue} ELSE 0 END) AS H5,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 6 THEN {typeValue} ELSE 0 END) AS H6,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 7 THEN {typeValue} ELSE 0 END) AS H7,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 8 THEN {typeValue} ELSE 0 END) AS H8,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 9 THEN {typeValue} ELSE 0 END) AS H9,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 10 THEN {typeValue} ELSE 0 END) AS H10,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 11 THEN {typeValue} ELSE 0 END) AS H11,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 12 THEN {typeValue} ELSE 0 END) AS H12,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 13 THEN {typeValue} ELSE 0 END) AS H13,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 14 THEN {typeValue} ELSE 0 END) AS H14,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 15 THEN {typeValue} ELSE 0 END) AS H15,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 16 THEN {typeValue} ELSE 0 END) AS H16,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 17 THEN {typeValue} ELSE 0 END) AS H17,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 18 THEN {typeValue} ELSE 0 END) AS H18,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 19 THEN {typeValue} ELSE 0 END) AS H19,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 20 THEN {typeValue} ELSE 0 END) AS H20,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 21 THEN {typeValue} ELSE 0 END) AS H21,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 22 THEN {typeValue} ELSE 0 END) AS H22,
            SUM(CASE WHEN DATEPART(HOUR, c.registerDate) = 23 THEN {typeValue} ELSE 0 END) AS H23,
            SUM({typeValue}) AS Total
        FROM CountPeople c
        INNER JOIN Devices d ON c.idDevices = d.idDevices
        WHERE c.deletedAt IS NULL
          AND d.deletedAt IS NULL
          AND c.typeRegister = 1
          AND c.registerDate BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
          AND c.idDevices IN ({SharedUtils.ListGuidToStringSql(listIdDevices)})
        GROUP BY CAST(c.registerDate AS DATE)
        ORDER BY Date;";

            // One row per day that has matching records, in date order. Days without records do
            // not appear.
            var Result = GenericRepository.QueryCustom<ReportCountPeopleDto>(Query);
            return Result.ToList();
        }
    }
}
