/*
 * Reads employee schedule, absence and per-user lookup data from SQL Server through
 * GenericRepository, building each query as a text string in which dates are formatted as
 * "yyyy-MM-dd HH:mm:ss" and GUID lists are written out by SharedUtils.ListGuidToStringSql. The
 * batch schedule method first loads profile assignments through GetEmployeeProfileListDto, then
 * builds one SELECT per employee with one column per day, joins them with UNION ALL and turns each
 * dynamic row into a date-to-GUID dictionary. The list methods that take employee ids return an
 * empty list without querying when given null or no ids. Most queries skip rows whose deletedAt is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DataLayer.Repositories;
using time.track.logic.Dtos;
using Newtonsoft.Json.Linq;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Yields, per employee, one schedule id per calendar day from startDate to endDate's day
        /// inclusive. Example: range Jan 30 to Feb 2 with one profile covering it gives join 1 for
        /// January with columns ms1.day30 and ms1.day31, then join 2 for February with ms2.day1 and
        /// ms2.day2.
        /// </summary>
        private List<EmployeeProfileSchedulesDto> GetEmployeeProfileSchedulesListDtoBatch(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // Only startDate is truncated; day always sits at midnight, so the loop below still
            // includes endDate's own day whatever its time.
            startDate = startDate.Date;

            // 1. Buscar todos os perfis de funcionário de uma vez
            var employeeProfileList = GetEmployeeProfileListDto(idEmployeesList, startDate, endDate);

            // 2. Construir a consulta SQL em lote
            var sqlBatch = new List<string>();
            // Each listed employee gets its own SELECT; an empty list leaves sqlBatch empty, so
            // the statement holds no SELECT.
            foreach (var idEmployee in idEmployeesList)
            {
                var selectDays = new List<string>();
                var join = new List<string>();
                // Numbers the pms/ms alias pair of each month segment, keeping aliases unique
                // within one employee's SELECT.
                int joinIndex = 1;

                var day = startDate.Date;
                // Each pass consumes either a run of days covered by one profile inside one month,
                // or a single day without a profile; both advance day by at least one, so the loop
                // ends.
                while (day <= endDate)
                {
                    // Buscar perfil no cache
                    var employeeProfileChange = employeeProfileList
                        .AsEnumerable()
                        .FirstOrDefault(row => row.IdEmployee == idEmployee && day.Date >= row.DataInit && day.Date <= row.DataEnd);

                    // Rows are ordered by employee and dataInit, so when profiles overlap the
                    // earliest-starting match is used.
                    if (employeeProfileChange != null)
                    {
                        // Montar os joins às tabelas de programação de perfil
                        var idProfile = employeeProfileChange.IdProfile;
                        var profileEnd = employeeProfileChange.DataEnd;
                        // First day of the following month; one day before it is the last day of
                        // day's month, unless endDate comes first.
                        var nextMonthStart = new DateTime(day.Year, day.Month, 1).AddMonths(1);
                        var endOfLoop = nextMonthStart <= endDate ? nextMonthStart.AddDays(-1) : endDate;
                        // Clamping makes the next iteration start a new join for whatever profile
                        // covers the following day.
                        if (endOfLoop > profileEnd) 
                        {
                            // Impede que a busca de escala alem do fim do perfil
                            endOfLoop = profileEnd;
                        }

                        // LEFT JOIN keeps the employee row when the profile has no schedule for
                        // that year and month; the day columns then come back NULL and become
                        // Guid.Empty below.
                        join.Add($@"
            LEFT JOIN ProfileMonthSchedules pms{joinIndex} ON pms{joinIndex}.idProfile = '{idProfile}' AND pms{joinIndex}.deletedAt IS NULL AND pms{joinIndex}.year = {day.Year} AND pms{joinIndex}.month = {day.Month}
            LEFT JOIN MonthSchedules ms{joinIndex} ON ms{joinIndex}.idMonthSchedules = pms{joinIndex}.idMonthSchedules");

                        // Define a escala para cada dia do mês
                        for (; day.Date <= endOfLoop; day = day.AddDays(1))
                        {
                            // Reads column dayN of MonthSchedules for day N of the month and names
                            // it with the ISO date, which the mapping loop later parses back into
                            // the dictionary key.
                            selectDays.Add($"ms{joinIndex}.day{day.Day} as [{day:yyyy-MM-dd}]");
                        }
                        joinIndex++;
                    }
                    else
                    {
                        // Caso o funcionario nao tenha um perfil, retorna guid empty 
                        selectDays.Add($"'{Guid.Empty}' as [{day:yyyy-MM-dd}]");
                        // Without a profile the day gets a literal Guid.Empty column and the loop
                        // moves on by one day.
                        day = day.AddDays(1);
                    }
                }

                // Adds the leading comma only when there are day columns; when startDate is after
                // endDate the SELECT returns just id, number and name.
                var dayColumns = selectDays.Count > 0 ? ", " + string.Join(", ", selectDays) : string.Empty;

                // Only enabled, non-deleted employees match, so a listed employee that is disabled
                // or deleted produces no row and no dto.
                sqlBatch.Add($@"
            SELECT e.idEmployees, 
                e.number, 
                e.name{dayColumns}
            FROM Employees e
                {string.Join(Environment.NewLine, join)}
            WHERE e.deletedAt IS NULL 
                AND e.enable = 1
                AND e.idEmployees = '{idEmployee}'");
            }

            // UNION ALL needs equal column counts; every day yields exactly one column for every
            // employee, so all SELECTs line up.
            var mountSqlBatch = string.Join(" UNION ALL ", sqlBatch);
            // Fixes how the server reads the date literals for this batch.
            var sql = @"SET DATEFORMAT ymd;
                " + mountSqlBatch;

            var result = GenericRepository.QueryCustom<dynamic>(sql);

            var schedulesDtoList = new List<EmployeeProfileSchedulesDto>();

            foreach (var dynamicRow in result)
            {
                var employeeProfileScheduleDto = new EmployeeProfileSchedulesDto()
                {
                    IdEmployees = Guid.Parse(dynamicRow.idEmployees.ToString()),
                    Number = int.Parse(dynamicRow.number.ToString()),
                    Name = dynamicRow.name.ToString(),
                };

                // Atribui qualquer coluna adicional no dynamicRow a employeeProfileScheduleDto
                // Only keys that parse as dates are day columns. idEmployees, number and name are
                // skipped here.
                foreach (var kvp in dynamicRow as IDictionary<string, object>)
                {
                    // Only keys that parse as dates are day columns; idEmployees, number and name
                    // are skipped.
                    if (DateTime.TryParse(kvp.Key, out DateTime key))
                    {
                        // NULL values, empty text and anything that is not a GUID all become
                        // Guid.Empty, so every day in range gets an entry.
                        if (kvp.Value != null && !string.IsNullOrEmpty(kvp.Value.ToString()) && Guid.TryParse(kvp.Value.ToString(), out Guid value))
                        {
                            employeeProfileScheduleDto.Schedule[key] = value;
                        }
                        else
                        {
                            employeeProfileScheduleDto.Schedule[key] = Guid.Empty;
                        }
                    }
                }

                schedulesDtoList.Add(employeeProfileScheduleDto);
            }

            return schedulesDtoList;
        }

        /// <summary>
        /// Returns assignments overlapping the range, meaning dataInit &lt;= endDate and dataEnd
        /// &gt;= startDate; for example Jan 10 to Jan 20 qualifies for a Jan 15 to Feb 1 range. The
        /// join to Profile drops assignments whose profile is deleted.
        /// </summary>
        public List<EmployeeProfileDto> GetEmployeeProfileListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<EmployeeProfileDto>();

            var sql = $@"
                SELECT ep.*
                FROM EmployeeProfile ep
                JOIN Profile p ON ep.idProfile = p.idProfile
                WHERE ep.deletedAt IS NULL AND p.deletedAt IS NULL 
                    AND ep.idEmployee in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})                     
                    AND ep.dataInit <= '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}' 
                    AND ep.dataEnd >= '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY ep.idEmployee, ep.dataInit";

            return GenericRepository.QueryCustom<EmployeeProfileDto>(sql).ToList();
        }

        /// <summary>
        /// Returns schedule changes with status 1 whose date lies in the range, both ends inclusive
        /// through BETWEEN, ordered by employee then date.
        /// </summary>
        public List<ScheduleChangeDto> GetScheduleChangeListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<ScheduleChangeDto>();

            var sql = $@"
                SELECT sc.*
                FROM SchedulesChanges sc
                WHERE sc.deletedAt IS NULL AND sc.status = 1
                    AND sc.idEmployee in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})                     
                    AND sc.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}' 
                ORDER BY sc.idEmployee, sc.date";

            return GenericRepository.QueryCustom<ScheduleChangeDto>(sql).ToList();
        }

        /// <summary>
        /// A request matches when either target employee is in the list, and only when both status
        /// and statusSuperior are 1.
        /// </summary>
        public List<ScheduleChangeRequestDto> GetScheduleChangeRequestListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<ScheduleChangeRequestDto>();

            // Built once because the same id list appears twice in the query.
            var idEmployeesListStgSQL = SharedUtils.ListGuidToStringSql(idEmployeesList);
            var sql = $@"
                SELECT sc.*
                FROM SchedulesChangesRequests sc
                WHERE sc.deletedAt IS NULL AND sc.status = 1 AND sc.statusSuperior = 1
                    AND (sc.idEmployeesTarget1 in ({idEmployeesListStgSQL}) OR sc.idEmployeesTarget2 in ({idEmployeesListStgSQL}))
                    AND sc.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}' 
                ORDER BY sc.idEmployeesTarget1, sc.date";

            // Ordering is by the first target only, so a row matched through idEmployeesTarget2
            // sorts under another employee.
            return GenericRepository.QueryCustom<ScheduleChangeRequestDto>(sql).ToList();
        }

        /// <summary>
        /// Returns Scale rows of the listed employees whose date is in the inclusive range, ordered
        /// by employee then date.
        /// </summary>
        public List<ScaleDto> GetScaleListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<ScaleDto>();

            var sql = $@"SET DATEFORMAT ymd
                SELECT s.*
                FROM Scale s
                WHERE s.deletedAt IS NULL
                    AND s.idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                    AND s.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY s.idEmployees, s.date ";

            return GenericRepository.QueryCustom<ScaleDto>(sql).ToList();
        }
        
        /// <summary>
        /// Returns one schedule's breaks in exitHour order; the inner join to BreakType drops
        /// breaks whose type is missing or deleted.
        /// </summary>
        public List<BreakDto> GetBreakListDtoBySchedule(Guid idSchedules)
        {
            var sql = $@"
                SET DATEFORMAT ymd
                SELECT b.*
                FROM Breaks b
                JOIN BreakType bt ON bt.idBreakType = b.breakType
                WHERE b.deletedAt IS NULL AND bt.deletedAt IS NULL 
                  AND b.idSchedules = '{idSchedules}'
                ORDER BY b.exitHour";

            return GenericRepository.QueryCustom<BreakDto>(sql).ToList();
        }

        /// <summary>
        /// An absence qualifies when its start, end or process date falls in the range, or when it
        /// starts before the range and ends after it.
        /// </summary>
        public List<AbsenceWithReasonDto> GetAbsencesWithReasonListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate, List<Guid> reasonList = null, int countAbsenteeismOption = (int)CountAbsenteeismOption.AllAbsences, int approvedFilter = (int)ApprovedFilter.JustApproved)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<AbsenceWithReasonDto>();

            string reasonFilter = "";
            // A null or empty reasonList applies no reason condition.
            if (reasonList != null && reasonList.Any())
            {
                reasonFilter = " AND a.reason IN (" + SharedUtils.ListGuidToStringSql(reasonList) + ")";
            }

            string countAbsenteeismFilter = "";
            // AllAbsences or any unmatched value adds no condition on countAbsenteeism.
            switch (countAbsenteeismOption)
            {
                case (int)CountAbsenteeismOption.OnlyMeetsReq:
                    countAbsenteeismFilter = " AND r.countAbsenteeism = 1";
                    break;
                case (int)CountAbsenteeismOption.NoMeetsReq:
                    countAbsenteeismFilter = " AND r.countAbsenteeism = 0";
                    break;
                default: countAbsenteeismFilter = ""; break;
            }

            string approvedFilterSql = "";
            // Any value other than the two handled cases leaves approval unfiltered.
            switch (approvedFilter)
            {
                case (int)ApprovedFilter.JustApproved:
                    approvedFilterSql = " AND a.approved = 1 AND a.approvedBySuperior = 1";
                    break;
                case (int)ApprovedFilter.JustNotApproved:
                    approvedFilterSql = " AND (a.approved = 0 OR a.approvedBySuperior = 0)";
                    break;
            }

            // The empty Split1 column marks where the Reasons columns start and
            // justificationsCount marks the third object; both names are passed as split markers
            // below. The last OR uses the StartDate and EndDate parameters to catch absences
            // spanning the whole range: an absence from Jan 1 to Mar 1 has no date inside Feb 1 to
            // Feb 10, but starts before and ends after it.
            var sql = @"
                SET DATEFORMAT ymd;
                SELECT a.*,
                    '' AS Split1, r.*,
                    (SELECT COUNT(*) FROM AbsencesJustification aj WHERE aj.deletedAt IS NULL AND aj.idAbsences = a.idAbsences) AS justificationsCount
                FROM Absences a
                JOIN Reasons r ON a.reason = r.idReasons
                WHERE a.deletedAt IS NULL
                    AND a.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                    AND (
                        a.startDate BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + @"' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                        OR a.endDate BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + @"' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                        OR a.dateOfProccess BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + @"' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                        OR (a.startDate < @StartDate AND a.endDate > @EndDate)
                    )
                    " + approvedFilterSql + @"
                    " + reasonFilter + @"
                    " + countAbsenteeismFilter + @"
                ORDER BY a.idEmployees, a.startDate";

            // The objects array follows the order of this type list, which matches the column
            // groups cut at the split markers.
            return GenericRepository.QueryMultipleObjects<AbsenceWithReasonDto>(sql, new Type[]
            {
                typeof(AbsenceDto),
                typeof(ReasonDto),
                typeof(Int32)
            }, objects =>
            {
                // O mapeamento dos objetos retornados
                var absence = (AbsenceDto)objects[0];
                var reason = (ReasonDto)objects[1];
                // Counts only justifications not marked deleted for this absence.
                var justificationsCount = (Int32)objects[2];

                return new AbsenceWithReasonDto
                {
                    Absence = absence,
                    Reason = reason,
                    JustificationsCount = justificationsCount
                };
            }, new { StartDate = startDate, EndDate = endDate }, "Split1,justificationsCount").ToList();

        }

        #region REASONS

        /// <summary>
        /// Returns the reasons linked to the user through UsersReasons, leaving out deleted reasons
        /// and deleted links, ordered by name.
        /// </summary>
        public List<ReasonDto> GetReasonListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT r.*
                FROM Reasons AS r
                JOIN UsersReasons AS ur ON r.idReasons = ur.idReasons
                WHERE r.deletedAt IS NULL AND ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'
                ORDER BY r.name";

            return GenericRepository.QueryCustom<ReasonDto>(sql).ToList();
        }

        #endregion

        #region DEVICES

        /// <summary>
        /// Returns the devices linked to the user through UsersDevices, leaving out deleted devices
        /// and deleted links, ordered by name.
        /// </summary>
        public List<DeviceDto> GetDeviceListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT d.*
                FROM Devices AS d
                JOIN UsersDevices AS ud ON d.idDevices = ud.idDevices
                WHERE d.deletedAt IS NULL AND ud.deletedAt IS NULL AND ud.idUsers = '{idUsers}'
                ORDER BY d.name";

            return GenericRepository.QueryCustom<DeviceDto>(sql).ToList();
        }

        #endregion

        #region USER REASONS

        /// <summary>
        /// Returns the raw link rows without joining Reasons, so links whose reason is deleted are
        /// still included.
        /// </summary>
        public List<UserReasonDto> GetUserReasonListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersReasons AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserReasonDto>(sql).ToList();
        }

        #endregion

        #region USER SECTOR

        /// <summary>
        /// Returns the user's sector link rows that are not deleted, without joining the sector
        /// table.
        /// </summary>
        public List<UserSectorDto> GetUserSectorListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersSectors AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserSectorDto>(sql).ToList();
        }

        #endregion

        #region USER SCALE

        /// <summary>
        /// Returns the user's scale link rows that are not deleted, without joining another table.
        /// </summary>
        public List<UserScaleDto> GetUserScaleListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersScales AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserScaleDto>(sql).ToList();
        }

        #endregion

        #region USER DEPARTMENT

        /// <summary>
        /// Returns the user's department link rows that are not deleted, without joining the
        /// department table.
        /// </summary>
        public List<UserDepartmentDto> GetUserDepartmentListDtoByUser(Guid idUsers)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersDepartment AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserDepartmentDto>(sql).ToList();
        }

        #endregion
    }
}
