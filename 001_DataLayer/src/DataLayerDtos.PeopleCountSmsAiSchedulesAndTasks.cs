/*
 * Adds data-access methods to the shared partial class: thin create, read, update and delete
 * wrappers over GenericRepository for people-count, manual SMS and AI scheduling records, plus
 * list queries that build SQL text from id lists and date ranges. Each update method stamps
 * UpdatedAt with local time on the caller's object before writing it. Most list queries return an
 * empty list before building SQL when given a null or empty id list. GetWorkResumeAggregate
 * multi-maps a joined query into aggregate objects and can then attach movements, vacations,
 * absences and extra hours. It loads each of these in one bulk call to other methods of the class
 * and matches them to rows in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.Repositories;
using log4net;
using time.track.utils.ViewModels;
using time.track.logic.Dtos;

namespace DataLayer {
    public partial class DataLayerDtos {

        #region CountPeopleDto CRUD

        /// <summary>
        /// ToList materializes the repository result, so callers get a list they can enumerate
        /// repeatedly or modify without querying again.
        /// </summary>
        public List<CountPeopleDto> GetAllCountPeopleDto() {
            return GenericRepository.GetAll<CountPeopleDto>().ToList();
        }
        public CountPeopleDto GetCountPeopleDto(Guid id) {
            return GenericRepository.Get<CountPeopleDto>(id);
        }
        public bool AddCountPeopleDto(CountPeopleDto dto) {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCountPeopleDto(CountPeopleDto dto) {
            // The passed object is changed in place: UpdatedAt is set to local time, not UTC,
            // before Update runs, so the caller sees the new stamp even if the update returns
            // false.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCountPeopleDto(Guid id) {
            return GenericRepository.Delete<CountPeopleDto>(id);
        }
        #endregion CountPeopleDto CRUD
        #region CountPeopleManualValueDto CRUD

        public List<CountPeopleManualValueDto> GetAllCountPeopleManualValueDto() {
            return GenericRepository.GetAll<CountPeopleManualValueDto>().ToList();
        }
        public CountPeopleManualValueDto GetCountPeopleManualValueDto(Guid id) {
            return GenericRepository.Get<CountPeopleManualValueDto>(id);
        }
        public bool AddCountPeopleManualValueDto(CountPeopleManualValueDto dto) {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCountPeopleManualValueDto(CountPeopleManualValueDto dto) {
            // Same pattern as the other update wrappers: the local timestamp is written onto the
            // caller's object before the repository update.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCountPeopleManualValueDto(Guid id) {
            return GenericRepository.Delete<CountPeopleManualValueDto>(id);
        }
        #endregion CountPeopleManualValueDto CRUD
        #region ManualSmsDto CRUD

        public List<ManualSmsDto> GetAllManualSmsDto() {
            return GenericRepository.GetAll<ManualSmsDto>().ToList();
        }
        public ManualSmsDto GetManualSmsDto(Guid id) {
            return GenericRepository.Get<ManualSmsDto>(id);
        }
        public bool AddManualSmsDto(ManualSmsDto dto) {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateManualSmsDto(ManualSmsDto dto) {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteManualSmsDto(Guid id) {
            return GenericRepository.Delete<ManualSmsDto>(id);
        }
        #endregion ManualSmsDto CRUD
        #region ManualSmsResponseDto CRUD

        public List<ManualSmsResponseDto> GetAllManualSmsResponseDto() {
            return GenericRepository.GetAll<ManualSmsResponseDto>().ToList();
        }
        public ManualSmsResponseDto GetManualSmsResponseDto(Guid id) {
            return GenericRepository.Get<ManualSmsResponseDto>(id);
        }
        public bool AddManualSmsResponseDto(ManualSmsResponseDto dto) {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateManualSmsResponseDto(ManualSmsResponseDto dto) {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteManualSmsResponseDto(Guid id) {
            return GenericRepository.Delete<ManualSmsResponseDto>(id);
        }
        #endregion ManualSmsResponseDto CRUD

        #region AI Scheduling CRUD

        public List<AiEmployeeParameterDto> GetAllAiEmployeeParameterDto()
        {
            return GenericRepository.GetAll<AiEmployeeParameterDto>().ToList();
        }

        public AiEmployeeParameterDto GetAiEmployeeParameterDto(Guid id)
        {
            return GenericRepository.Get<AiEmployeeParameterDto>(id);
        }

        public bool AddAiEmployeeParameterDto(AiEmployeeParameterDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAiEmployeeParameterDto(AiEmployeeParameterDto dto)
        {
            // The UpdatedAt stamp is set before the repository write, so the value sent to the
            // database is the one the caller will see afterwards.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAiEmployeeParameterDto(Guid id)
        {
            return GenericRepository.Delete<AiEmployeeParameterDto>(id);
        }

        public List<AiEmployeeAllowedScheduleDto> GetAllAiEmployeeAllowedScheduleDto()
        {
            return GenericRepository.GetAll<AiEmployeeAllowedScheduleDto>().ToList();
        }

        public AiEmployeeAllowedScheduleDto GetAiEmployeeAllowedScheduleDto(Guid id)
        {
            return GenericRepository.Get<AiEmployeeAllowedScheduleDto>(id);
        }

        public bool AddAiEmployeeAllowedScheduleDto(AiEmployeeAllowedScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAiEmployeeAllowedScheduleDto(AiEmployeeAllowedScheduleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAiEmployeeAllowedScheduleDto(Guid id)
        {
            return GenericRepository.Delete<AiEmployeeAllowedScheduleDto>(id);
        }

        public List<AiScheduleDto> GetAllAiScheduleDto()
        {
            return GenericRepository.GetAll<AiScheduleDto>().ToList();
        }

        public AiScheduleDto GetAiScheduleDto(Guid id)
        {
            return GenericRepository.Get<AiScheduleDto>(id);
        }

        public bool AddAiScheduleDto(AiScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAiScheduleDto(AiScheduleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAiScheduleDto(Guid id)
        {
            return GenericRepository.Delete<AiScheduleDto>(id);
        }

        /// <summary>
        /// Returns the undeleted parameter rows for every listed employee in one query, ordered by
        /// startDate across all employees, not grouped per employee.
        /// </summary>
        public List<AiEmployeeParameterDto> GetAiEmployeeParametersByEmployee(List<Guid> idEmployeesList)
        {
            // Returning early avoids building an empty IN () list, which SQL Server rejects as a
            // syntax error.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<AiEmployeeParameterDto>();
            }

            // SET DATEFORMAT ymd makes the session read date literals as year-month-day. The id
            // list is spliced into the text by SharedUtils.ListGuidToStringSql.
            string sql = @"SET DATEFORMAT ymd; SELECT * FROM AiEmployeeParameters WHERE deletedAt IS NULL AND idEmployee IN (" +
                         SharedUtils.ListGuidToStringSql(idEmployeesList) + ") ORDER BY startDate;";

            return GenericRepository.QueryCustom<AiEmployeeParameterDto>(sql).ToList();
        }

        public List<AiEmployeeAllowedScheduleDto> GetAiEmployeeAllowedSchedulesByEmployee(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<AiEmployeeAllowedScheduleDto>();
            }

            // Same shape as the parameter query but against AiEmployeeAllowedSchedule. Results are
            // ordered by startDate only, so rows of different employees interleave.
            string sql = @"SET DATEFORMAT ymd; SELECT * FROM AiEmployeeAllowedSchedule WHERE deletedAt IS NULL AND idEmployee IN (" +
                         SharedUtils.ListGuidToStringSql(idEmployeesList) + ") ORDER BY startDate;";

            return GenericRepository.QueryCustom<AiEmployeeAllowedScheduleDto>(sql).ToList();
        }

        public List<AiScheduleDto> GetAiSchedulesByEmployee(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<AiScheduleDto>();
            }

            // Orders by the date column instead of startDate, because schedule rows are per single
            // day.
            string sql = @"SET DATEFORMAT ymd; SELECT * FROM AiSchedules WHERE deletedAt IS NULL AND idEmployee IN (" +
                         SharedUtils.ListGuidToStringSql(idEmployeesList) + ") ORDER BY date;";

            return GenericRepository.QueryCustom<AiScheduleDto>(sql).ToList();
        }

        /// <summary>
        /// Retorna schedule modelo para vários funcionários e intervalo de datas en un solo query
        /// </summary>
        /// <param name="idEmployeesList">Lista de IDs de funcionários</param>
        /// <param name="startDate">Data inicial</param>
        /// <param name="endDate">Data final</param>
        /// <returns>Lista de AiScheduleDto</returns>
        public List<AiScheduleDto> GetAiSchedulesByEmployee(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // The null or empty guard returns before any SQL is built, matching the overload
            // without dates.
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<AiScheduleDto>();

            // Both bounds are formatted as yyyy-MM-dd, which drops the time of day. BETWEEN
            // includes both ends. Ordering by idEmployee then date keeps each employee's days
            // contiguous.
            string sql = $@"SET DATEFORMAT ymd; 
            SELECT * 
            FROM AiSchedules 
            WHERE deletedAt IS NULL 
                AND idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                AND date BETWEEN '{startDate:yyyy-MM-dd}' AND '{endDate:yyyy-MM-dd}' 
            ORDER BY idEmployee, date;";

            return GenericRepository.QueryCustom<AiScheduleDto>(sql).ToList();
        }

        #endregion AI Scheduling CRUD

        #region Work Resume Aggregate + Additional Data
        /// <summary>
        /// Each returned item is one WorkResume row with its joined records. The bool flags only
        /// add WHERE clauses or change ordering. loadAditionalData controls the second, in-memory
        /// enrichment pass.
        /// </summary>
        public List<WorkResumeAggregateDto> GetWorkResumeAggregate(
            List<Guid> idEmployeesList,
            DateTime startDate,
            DateTime endDate,
            bool onlyWithErrors = false,
            bool orderDesc = false,
            bool onlyExtraHoursApproved = false,
            bool onlyExtraHoursGreaterThan0 = false,
            bool errorsAndNotApproved = false,
            bool onlyValidated = false,
            bool loadAditionalData = true)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<WorkResumeAggregateDto>();
            // The employee filter is always applied; unlike the optional filters below, it is
            // never an empty string.
            string empFilter = "AND wr.idEmployee in (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + ")";

            // onlyWithErrors takes precedence: when it is true, errorsAndNotApproved is ignored.
            // The wider filter also admits rows with pending movement, absence or vacation
            // approvals.
            string errorsFilter = onlyWithErrors
                ? "AND (fault = '1' OR hasExceptions = '1')"
                : errorsAndNotApproved
                    ? "AND (fault = '1' OR hasExceptions = '1' OR hasMovementsToApprove = '1' OR hasAbsencesToApprove = '1' " +
                      "OR hasVacationsToApprove = '1')"
                    : "";

            // Rows always sort by employee number first. orderDesc reverses only the date order
            // inside each employee.
            string orderClause = orderDesc ? "ORDER BY e.number, wr.date DESC" : "ORDER BY e.number, wr.date";
            string extraHoursFilter = onlyExtraHoursApproved ? " AND wr.extraHoursAproved = 1 " : "";
            // extraHours is read as a time of day and converted to minutes. For 01:30 this gives 1
            // * 60 + 30 = 90 > 0, so the row passes, and 00:00 gives 0 and is dropped.
            string extraHoursGreaterThan0Filter = onlyExtraHoursGreaterThan0 ? " AND CAST(DATEPART(hour, wr.[extraHours]) as float) * 60 + CAST(DATEPART(minute, wr.[extraHours]) as float) > 0 " : "";
            string closedFilter = onlyValidated ? " AND wr.closed = 1 " : "";

            // Each empty '' AS SplitN column marks where the next type's columns begin. Their
            // order must match the type array and the splitOn string passed below. The
            // HoursPackageResume join matches by calendar day and only takes approved, undeleted
            // rows justified by the employee. Every matching hpr row repeats its work resume row.
            string sql = @"
                SET DATEFORMAT ymd;

                SELECT wr.*, '' AS Split1, wi.*, '' AS Split2, e.*, '' AS Split3, dep.*, '' AS Split4, s.*, '' AS Split5, hpr.*
                FROM WorkResume wr
                LEFT JOIN WorkInformation wi ON wi.idWorkInformation = wr.idWorkInformation
                LEFT JOIN Employees e ON e.idEmployees = wr.idEmployee
                LEFT JOIN Department dep ON dep.idDepartment = e.idDepartment
                LEFT JOIN Schedules s ON s.idSchedules = wr.idSchedule
                LEFT JOIN HoursPackageResume hpr ON CAST(wr.date as date) = CAST(hpr.date as date) AND wr.idEmployee = hpr.idEmployee AND hpr.approved = 1 AND hpr.deletedAt IS NULL AND hpr.justificationByEmployee = 1
                WHERE wr.deletedAt IS NULL AND e.deletedAt IS NULL AND wr.date BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + "' " + empFilter + " " + errorsFilter + " " + extraHoursFilter + " " + extraHoursGreaterThan0Filter + " " + closedFilter + @"
                " + orderClause + @";
            ";

            // The mapper receives one object per type, in the order of the type array, so
            // objects[0] through objects[5] follow that order exactly.
            var aggregateList = GenericRepository
                .QueryMultipleObjects<WorkResumeAggregateDto>(sql,
                    new[] { typeof(WorkResumeDto), typeof(WorkInformationDto), typeof(EmployeeDto), typeof(DepartmentDto), typeof(ScheduleDto), typeof(HourPackageResumeDto) },
                    objects =>
                    {
                        var wr = (WorkResumeDto)objects[0];
                        var wi = (WorkInformationDto)objects[1];
                        var employee = (EmployeeDto)objects[2];
                        var department = (DepartmentDto)objects[3];
                        var schedule = (ScheduleDto)objects[4];
                        var hourPackageResume = (HourPackageResumeDto)objects[5];

                        return new WorkResumeAggregateDto
                        {
                            WorkResume = wr,
                            WorkInformation = wi,
                            Employee = employee,
                            Department = department,
                            Schedule = schedule,
                            HoursPackageResume = hourPackageResume
                        };
                    }, splitOn: "Split1,Split2,Split3,Split4,Split5")
                .ToList();

            // Adicionar dados adicionais se solicitado
            if (loadAditionalData)
            {
                // Each additional data set is loaded once for the whole employee list and range.
                // The loop below then filters it per row, so the query count does not grow with
                // the number of rows.
                var allMovements = GetMovementListDto(idEmployeesList, startDate, endDate, true);
                // Only approved vacations are loaded, via ApprovedFilter.JustApproved.
                var allVacations = GetVacationListDto(idEmployeesList, startDate, endDate, (int)ApprovedFilter.JustApproved);
                // Absences are loaded with no reason filter, counting every absence type, and only
                // those approved by both the user and the superior.
                var allAbsences = GetAbsencesWithReasonListDto(idEmployeesList, startDate, endDate, null, (int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustApproved);
                // When the aggregate list is empty, resumeIds is empty and the next call returns
                // an empty list without querying.
                var resumeIds = aggregateList.Select(x => x.WorkResume.IdWorkResume).ToList();

                var allWorkResumeExtraHours = GetWorkResumeExtraHoursListDto(resumeIds);

                foreach (var item in aggregateList)
                {
                    var wr = item.WorkResume;
                    // Movements are matched by employee and by timestamp within the work resume's
                    // StartOfDay and EndOfDay, inclusive at both ends.
                    item.Moviments = allMovements
                        .Where(x => x.IdEmployee == item.Employee.IdEmployees && x.Date >= wr.StartOfDay && x.Date <= wr.EndOfDay).ToList();
                    // Vacations are matched on the calendar day of DateOfProccess, not on a date
                    // range.
                    item.Vacations = allVacations
                        .Where(x => x.IdEmployees == item.Employee.IdEmployees && x.DateOfProccess.Date == wr.Date.Date).ToList();
                    // Absences are attached by the process date's day, so an absence spanning
                    // several days appears only on the row whose date equals its DateOfProccess.
                    item.Absences = allAbsences
                        .Where(x => x.Absence.IdEmployees == item.Employee.IdEmployees && x.Absence.DateOfProccess.Date == wr.Date.Date).ToList();
                    // Extra-hour entries are linked by work resume id, so they follow the row
                    // exactly rather than by date.
                    item.WorkResumeExtraHours = allWorkResumeExtraHours.Where(x => x.IdWorkResume == wr.IdWorkResume).ToList();
                }
            }

            return aggregateList;
        }

        /// <summary>
        /// A lighter variant of the aggregate query: only the work resume and hour-package columns
        /// are mapped. The Employees join still feeds the deletedAt filter and the ordering by
        /// employee number.
        /// </summary>
        public List<EmployeeTreatmentViewModel> GetWorkResumeEmployeeTreatmentViewModel(
            List<Guid> idEmployeesList,
            DateTime startDate,
            DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeTreatmentViewModel>();

            string sql = @"
                SET DATEFORMAT ymd;

                SELECT wr.*, '' AS Split1, hpr.*
                FROM WorkResume wr
                LEFT JOIN WorkInformation wi ON wi.idWorkInformation = wr.idWorkInformation
                LEFT JOIN Employees e ON e.idEmployees = wr.idEmployee
                LEFT JOIN Department dep ON dep.idDepartment = e.idDepartment
                LEFT JOIN Schedules s ON s.idSchedules = wr.idSchedule
                LEFT JOIN HoursPackageResume hpr ON CAST(wr.date as date) = CAST(hpr.date as date) AND wr.idEmployee = hpr.idEmployee AND hpr.approved = 1 AND hpr.deletedAt IS NULL AND hpr.justificationByEmployee = 1
                WHERE wr.deletedAt IS NULL AND e.deletedAt IS NULL AND wr.date BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + "' AND wr.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY e.number, wr.date;
            ";

            // A single Split1 marker separates the two mapped types, so the type array has exactly
            // two entries.
            return GenericRepository
                .QueryMultipleObjects<EmployeeTreatmentViewModel>(sql,
                    new[] { typeof(WorkResumeDto), typeof(HourPackageResumeDto) },
                    objects =>
                    {
                        var wr = (WorkResumeDto)objects[0];
                        var hourPackageResume = (HourPackageResumeDto)objects[1];

                        return new EmployeeTreatmentViewModel
                        {
                            WorkResume = wr,
                            HourPackageResume = hourPackageResume
                        };
                    }, splitOn: "Split1").ToList();
        }

        /// <summary>
        /// Fetches undeleted extra-hour entries for the given work resume ids, grouped by ordering
        /// on idWorkResume. The id list is not bounded, so it grows with the number of resumes
        /// passed in.
        /// </summary>
        public List<WorkResumeExtraHourDto> GetWorkResumeExtraHoursListDto(List<Guid> idWorkResumeList)
        {
            if (idWorkResumeList == null || !idWorkResumeList.Any()) return new List<WorkResumeExtraHourDto>();

            string sql = @"
                SET DATEFORMAT ymd;
                SELECT weh.*
                FROM WorkResumeExtraHours weh
                WHERE weh.deletedAt IS NULL
                  AND weh.idWorkResume IN (" + SharedUtils.ListGuidToStringSql(idWorkResumeList) + @")
                ORDER BY weh.idWorkResume";

            return GenericRepository.QueryCustom<WorkResumeExtraHourDto>(sql).ToList();
        }
 
        /// <summary>
        /// Unlike the date-only formats above, these bounds keep hours, minutes and seconds, so the
        /// range is compared to the second and includes both ends.
        /// </summary>
        public List<ExtraHourDto> GetExtraHoursListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<ExtraHourDto>();

            string sql = @"
                SET DATEFORMAT ymd;
                SELECT eh.*
                FROM ExtraHours eh
                WHERE eh.deletedAt IS NULL
                    AND eh.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                    AND eh.date BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + @"' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                ORDER BY eh.date";

            return GenericRepository.QueryCustom<ExtraHourDto>(sql).ToList();
        }

        #endregion

        #region TaskManagement

        /// <summary>
        /// Returns undeleted tasks whose id is in the list. No ORDER BY is given, so row order is
        /// whatever the database returns.
        /// </summary>
        public List<TaskManagementDto> GetTaskManagementList(List<Guid> idTaskManagementList)
        {
            string sql = @"
            SET DATEFORMAT ymd;
            SELECT *
            FROM TaskManagement
            WHERE deletedAt IS NULL AND idTaskManagement IN (" + SharedUtils.ListGuidToStringSql(idTaskManagementList) + ");";

            return GenericRepository.QueryCustom<TaskManagementDto>(sql).ToList();
        }

        /// <summary>
        /// Looks one level down only: tasks whose idParent is in the list. Grandchildren need
        /// another call with these results' ids.
        /// </summary>
        public List<TaskManagementDto> GetTaskManagementChildrenList(List<Guid> idTaskManagementList)
        {
            string sql = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM TaskManagement
                WHERE deletedAt IS NULL AND idParent IN (" + SharedUtils.ListGuidToStringSql(idTaskManagementList) + ");";
            return GenericRepository.QueryCustom<TaskManagementDto>(sql).ToList();
        }

        public List<TaskManagementDto> GetTaskManagementListByCodes(List<string> workCodeList)
        {
            // The guard runs before any quoting, so no SQL is built for a null or empty code list.
            if (workCodeList == null || workCodeList.Count == 0) return new List<TaskManagementDto>();

            // Each code is wrapped in single quotes after doubling any quote inside it. For
            // example AB'C becomes 'AB''C', so the quote stays part of the literal.
            string listadoCodigos = String.Join(",", workCodeList.Select(x => "'" + x.Replace("'", "''") + "'"));
            string sql = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM TaskManagement
                WHERE deletedAt IS NULL
                  AND code IN (" + listadoCodigos + ");";

            return GenericRepository.QueryCustom<TaskManagementDto>(sql).ToList();
        }

        #endregion
    }
}
