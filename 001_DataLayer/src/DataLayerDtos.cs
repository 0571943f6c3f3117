/*
 * Reads time-tracking data from a SQL database and maps the rows into DTOs: employees with their
 * departments, users, movements, roles, functions, pictures, absences, vacations and profile
 * schedules. Every query shown runs through GenericRepository, which the constructor builds from
 * the local connection string. Each SQL batch begins with SET DATEFORMAT ymd so that date literals
 * built with DateTimeToString are read as year-month-day. Joined queries add an empty Split1
 * column so that each row splits into an employee part and a department part. Most list methods
 * return an empty list for null or empty input without running a query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using time.track.utils.ViewModels;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Repository over ConnectionString; all the query methods in this class run through it.
        /// </summary>
        public Repositories.GenericRepository GenericRepository { get; set; }

        public Repositories.GenericRepository GenericRepositoryCloud { get; set; }

        public string ConnectionString { get; }

        public string CloudConnectionString { get; set; }

        /// <summary>
        /// Builds both repositories from the given strings. ConnectionString has no setter, so it
        /// is fixed once constructed. Assigning CloudConnectionString later does not rebuild
        /// GenericRepositoryCloud.
        /// </summary>
        public DataLayerDtos(string sqlConnectionString, string cloudConnectionString)
        {
            ConnectionString = sqlConnectionString;
            GenericRepository = new Repositories.GenericRepository(ConnectionString);

            CloudConnectionString = cloudConnectionString;
            GenericRepositoryCloud = new Repositories.GenericRepository(CloudConnectionString);
        }



        #region Employees
        /// <summary>
        /// Returns one employee paired with its department, or null when no row matches. Because of
        /// the inner join, an employee whose idDepartment has no Department row also gives null.
        /// The id is written into the SQL text as a quoted literal.
        /// </summary>
        public EmployeeDetailsDto GetEmployeeDetailsDto(Guid idEmployees)
        {
            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*, '' AS Split1, d.*
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE e.deletedAt IS NULL AND e.idEmployees = '{idEmployees}' ";

            // The Type array sets how each row is split. Columns before Split1 fill an EmployeeDto
            // and columns from Split1 onward fill a DepartmentDto, so objects[0] and objects[1]
            // come in that order.
            return GenericRepository.QueryMultipleObjects(sqlString,
                new Type[] { typeof(EmployeeDto), typeof(DepartmentDto) },
                objects => {
                    var employee = (EmployeeDto)objects[0];
                    var department = (DepartmentDto)objects[1];

                    return new EmployeeDetailsDto { Employee = employee, Department = department };
                }, null, "Split1").FirstOrDefault();
        }

        /// <summary>
        /// Returns employees from the list whose typeOfApproval is 0, 3 or 4, leaving out
        /// Oids.idEmployee. Disabled employees are kept here, unlike in the by-department variant
        /// below.
        /// </summary>
        public List<EmployeeAggregateDto> GetEmployeeAggregateDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<EmployeeAggregateDto>();

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*, '' AS Split1, d.*
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE e.deletedAt IS NULL AND e.idEmployees in ({idEmployeesList.ListGuidToStringSql()}) AND e.typeOfApproval IN (0, 3, 4) AND e.idEmployees <> '{Oids.idEmployee}' ";

            return GenericRepository.QueryMultipleObjects(sqlString,
                new Type[] { typeof(EmployeeDto), typeof(DepartmentDto) },
                objects => {
                    var employee = (EmployeeDto)objects[0];
                    var department = (DepartmentDto)objects[1];

                    return new EmployeeAggregateDto { Employee = employee, Department = department };
                }, null, "Split1").ToList();
        }

        /// <summary>
        /// Same selection as GetEmployeeAggregateDto but keyed on department ids, with the extra
        /// condition enable = 1.
        /// </summary>
        public List<EmployeeAggregateDto> GetEmployeeAggregateDtoByDepartments(List<Guid> idDepartmentList)
        {
            if (idDepartmentList == null || !idDepartmentList.Any())
                return new List<EmployeeAggregateDto>();

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*, '' AS Split1, d.*
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE e.deletedAt IS NULL AND e.idDepartment in ({idDepartmentList.ListGuidToStringSql()}) 
                    AND e.typeOfApproval IN (0, 3, 4) AND e.idEmployees <> '{Oids.idEmployee}' AND e.enable = 1 ";

            return GenericRepository.QueryMultipleObjects(sqlString,
                new Type[] { typeof(EmployeeDto), typeof(DepartmentDto) },
                objects => {
                    var employee = (EmployeeDto)objects[0];
                    var department = (DepartmentDto)objects[1];

                    return new EmployeeAggregateDto { Employee = employee, Department = department };
                }, null, "Split1").ToList();
        }
        #endregion

        #region User
        /// <summary>
        /// Looks a user up by the first criterion supplied, in this order: idUsers, then login with
        /// password, then login alone, then idEmployee, then idVisitor. It returns null when none
        /// is given. For example, a login with an empty password falls through to the login-only
        /// branch, which matches either username or usernameAD.
        /// </summary>
        public UserDto GetUserDto(Guid? idUsers = null, string login = "", string password = "", Guid? idEmployee = null, Guid? idVisitor = null)
        {
            if (idUsers != null)
            {
                return GenericRepository.Get<UserDto>(idUsers.Value);
            }
            else if (!string.IsNullOrEmpty(login) && !string.IsNullOrEmpty(password))
            {
                // The stored password column is compared against GetMd5Hash of the supplied
                // password, not the plain text.
                return GenericRepository.QueryCustom<UserDto>(
                    "SELECT * FROM Users WHERE deletedAt IS NULL AND password = @Password AND username = @Login"
                ,new { Password = password.GetMd5Hash(), Login = login}).FirstOrDefault();
            }
            else if (!string.IsNullOrEmpty(login))
            {
                return GenericRepository.QueryCustom<UserDto>(
                    "SELECT * FROM Users WHERE deletedAt IS NULL AND (username = @Login OR usernameAD = @Login)"
                , new { Login = login }).FirstOrDefault();
            }
            else if (idEmployee != null)
            {
                return GenericRepository.QueryCustom<UserDto>(
                    "SELECT * FROM Users WHERE deletedAt IS NULL AND (idEmployees = @IdEmployee)"
                , new { idEmployee = idEmployee }).FirstOrDefault();
            }
            else if(idVisitor != null)
            {
                return GenericRepository.QueryCustom<UserDto>(
                    "SELECT * FROM Users WHERE deletedAt IS NULL AND (idVisitors = @IdVisitors)"
                , new { idVisitors = idVisitor }).FirstOrDefault();
            }
            return null;
        }
        #endregion

        #region Moviment
        /// <summary>
        /// Returns the employees' movements in the date range, ordered by date. The range is
        /// inclusive at both ends because BETWEEN is used. Rows must not be ignored, must have
        /// approvedBySuperior = 1, and must have approved either true or null.
        /// </summary>
        public List<MovementDto> GetMovementListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate, bool onlyTimeMovements = true, bool onlyAccessMovements = false)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<MovementDto>();
            // The movement-type filter depends on the two flags. onlyAccessMovements replaces the
            // time filter instead of adding to it, so with both flags true only the access filter
            // applies. With both flags false there is no type filter. A null flag column counts as
            // a match in either filter.
            var AddQuery = onlyTimeMovements ? $"AND (m.isTimeMoviment = 'True' OR m.isTimeMoviment IS NULL)   " : string.Empty;

            if (onlyAccessMovements)
            {
                AddQuery = "AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL) ";
            }

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT m.*
                FROM Moviments AS m
                WHERE m.deletedAt IS NULL
                    {AddQuery}
                    AND m.idEmployee IN ({idEmployeesList.ListGuidToStringSql()})
                    AND m.ignored = 0
                    AND m.date BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                    AND (m.approved IS NULL OR m.approved = 'True')
                    AND m.approvedBySuperior = 1
                ORDER BY m.date ASC";
            

            return GenericRepository.QueryCustom<MovementDto>(sqlString).ToList();
        }

        /// <summary>
        /// Returns approved movements in the date range whose workcode is in the given list,
        /// ordered by employee and then date.
        /// </summary>
        public List<MovementDto> GetMovementListByWorkCodes(List<string> workCodes, DateTime startDate, DateTime endDate)
        {
            if (workCodes == null || !workCodes.Any())
                return new List<MovementDto>();

            // Each code is wrapped in single quotes and any embedded quote is doubled, so O'Brien
            // becomes 'O''Brien'. A null entry becomes an empty quoted string, because the
            // null-conditional result interpolates as nothing.
            var workCodeList = string.Join(",", workCodes.Select(x => $"'{x?.Replace("'", "''")}'"));

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT m.*
                FROM Moviments AS m
                WHERE m.deletedAt IS NULL
                    AND m.ignored = 0
                    AND m.date BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                    AND (m.approved IS NULL OR m.approved = 'True')
                    AND m.approvedBySuperior = 1
                    AND m.workcode IN ({workCodeList})
                ORDER BY m.idEmployee, m.date ASC;";

            return GenericRepository.QueryCustom<MovementDto>(sqlString).ToList();
        }

        /// <summary>
        /// Returns time movements in the range that have approved = 0 or approvedBySuperior = 0. A
        /// row with approved null and approvedBySuperior = 1 appears neither here nor in
        /// GetMovementListDto's approved set. It is excluded here because a comparison of NULL with
        /// 0 is not true.
        /// </summary>
        public List<MovementDto> GetMovementListDtoNotApproved(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<MovementDto>();

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT m.*
                FROM Moviments AS m
                WHERE m.deletedAt IS NULL
                    AND (m.isTimeMoviment = 'True' OR m.isTimeMoviment IS NULL)                     
                    AND m.idEmployee IN ({idEmployeesList.ListGuidToStringSql()})
                    AND m.ignored = 0
                    AND m.date BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                    AND (m.approved = 0 OR m.approvedBySuperior = 0)
                ORDER BY m.date ASC";
            return GenericRepository.QueryCustom<MovementDto>(sqlString).ToList();
        }

        #endregion

        #region Roles
        /// <summary>
        /// Returns the user's role through UsersRoles, or null when there is none. There is no
        /// ORDER BY, so if a user has several active roles, the one returned is whichever row comes
        /// first. IsAdmin is computed in code by comparing the role id with Oids.idRolesAdmin.
        /// </summary>
        public RoleDto GetRoleByUserDto(Guid idUsers)
        {
            var sqlString = @"
                SET DATEFORMAT ymd;
                SELECT r.*
                FROM Roles AS r
                INNER JOIN UsersRoles AS ur ON ur.idRoles = r.idRoles
                WHERE r.deletedAt IS NULL
                  AND ur.deletedAt IS NULL
                  AND ur.idUsers = @IdUsers";

            var result = GenericRepository.QueryCustom<RoleDto>(sqlString, new { idUsers = idUsers }).FirstOrDefault();
            if (result != null)
            {
                result.IsAdmin = result.IdRoles == Oids.idRolesAdmin;
            }
            return result;
        }
        #endregion

        #region UserRole
        /// <summary>
        /// Returns the first active UsersRoles row for the user, or null. Which row comes first is
        /// not fixed when there are several.
        /// </summary>
        public UserRoleDto GetUserRoleByUserDto(Guid idUsers)
        {
            var sqlString = @"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersRoles ur
                WHERE ur.deletedAt IS NULL
                  AND ur.idUsers = @IdUsers";

            return GenericRepository.QueryCustom<UserRoleDto>(sqlString, new { idUsers = idUsers }).FirstOrDefault();
        }
        #endregion

        #region EmployeePIcture
        /// <summary>
        /// Returns the employee's active picture row, or null when none exists.
        /// </summary>
        public EmployeePictureDto GetEmployeePictureDtoByEmployee(Guid idEmployees)
        {
            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT ep.*
                FROM EmployeesPicture AS ep
                WHERE ep.deletedAt IS NULL
                  AND ep.idEmployee = '{idEmployees}'";

            return GenericRepository.QueryCustom<EmployeePictureDto>(sqlString).FirstOrDefault();
        }
        #endregion EmployeePIcture

        #region VisitorPicture
        /// <summary>
        /// Returns the visitor's active picture row, or null when none exists.
        /// </summary>
        public VisitorPictureDto GetVisitorPictureDtoByVisitor(Guid idVisitors)
        {
            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT ep.*
                FROM VisitorsPicture AS ep
                WHERE ep.deletedAt IS NULL
                  AND ep.idVisitors = '{idVisitors}'";

            return GenericRepository.QueryCustom<VisitorPictureDto>(sqlString).FirstOrDefault();
        }
        #endregion

        #region Functions

        /// <summary>
        /// For the admin role, returns all active functions ordered by name, except those whose
        /// name starts with 'APP access' and the three names listed. Those three patterns have no
        /// wildcard, so they act as exact matches. Any other role gets only the functions linked
        /// through FunctionsRoles. That is the only branch that sets the parameter object; the
        /// admin branch passes null.
        /// </summary>
        public List<FunctionDto> GetFunctionListDto(Guid idRoles)
        {
            var sqlString = "";
            object param = null;

            if (idRoles == Oids.idRolesAdmin)
            {
                sqlString = $@"
                    SET DATEFORMAT ymd;
                    SELECT *
                    FROM Functions
                    WHERE deletedAt IS NULL
                      AND name NOT LIKE 'APP access%'
                      AND name NOT LIKE 'Funcionário'
                      AND name NOT LIKE 'Gestor'
                      AND name NOT LIKE 'Total'
                    ORDER BY Name";
            }
            else
            {
                sqlString = $@"
                    SET DATEFORMAT ymd;
                    SELECT f.*
                    FROM FunctionsRoles AS fr
                    INNER JOIN Functions AS f ON fr.idFunctions = f.idFunctions
                    WHERE fr.deletedAt IS NULL
                      AND f.deletedAt IS NULL
                      AND fr.idRoles = @IdRoles";
                param = new { idRoles = idRoles };
            }

            return GenericRepository.QueryCustom<FunctionDto>(sqlString, param).ToList();
        }


        #endregion


        #region Employee

        /// <summary>
        /// Returns the listed employees ordered by number, with no filter on enable or
        /// typeOfApproval.
        /// </summary>
        public List<EmployeeDto> GetEmployeeListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<EmployeeDto>();

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*
                FROM Employees e
                WHERE e.deletedAt IS NULL
                  AND e.idEmployees IN ({idEmployeesList.ListGuidToStringSql()})
                ORDER BY e.number";

            return GenericRepository.QueryCustom<EmployeeDto>(sqlString).ToList();
        }

        /// <summary>
        /// Finds one employee by number, preferring a match on deviceNumber. The second UNION
        /// branch matches on number only when no qualifying employee has that deviceNumber. For
        /// example, if A has deviceNumber 15 and B has number 15, a call with 15 returns A. Each
        /// branch takes TOP 1 without an ORDER BY.
        /// </summary>
        public EmployeeDto GetEmployeeByAnyNumber(int number, bool onlyEnable)
        {
            var AddQuery = onlyEnable ? "AND e.enable = 1" : string.Empty;
            var sqlString = string.Format(@"
                SET DATEFORMAT ymd;

                SELECT TOP 1 e.*
                FROM Employees e
                WHERE e.deletedAt IS NULL
                  AND e.deviceNumber = '{0}'
                  AND e.typeOfApproval IN (0, 3, 4)
                  {1}

                UNION 

                SELECT TOP 1 e.*
                FROM Employees e
                WHERE e.deletedAt IS NULL
                  AND e.number = '{2}'
                  AND e.typeOfApproval IN (0, 3, 4)
                  {3}
                  AND NOT EXISTS (
                        SELECT 1
                        FROM Employees ex
                        WHERE ex.deletedAt IS NULL
                          AND ex.deviceNumber = '{4}'
                          AND ex.typeOfApproval IN (0, 3, 4)
                          {5}
                  );
            ", number, AddQuery, number, AddQuery, number, AddQuery.Replace("e.", "ex."));

            // The Replace on the last format argument rewrites the enable filter to use the
            // subquery alias ex. When onlyEnable is false the filter is empty and there is nothing
            // to rewrite.
            return GenericRepository.QueryCustom<EmployeeDto>(sqlString).FirstOrDefault();
        }


        /// <summary>
        /// Returns employees in the group, skipping deleted employees and deleted group
        /// memberships, ordered by number.
        /// </summary>
        public List<EmployeeDto> GetEmployeeDtoByGroup(Guid idGroup)
        {
            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*
                FROM Employees e
                JOIN GroupsEmployees ge ON ge.idEmployees = e.idEmployees
                WHERE e.deletedAt IS NULL AND ge.deletedAt IS NULL
                  AND ge.idGroups = '{idGroup}'
                ORDER BY e.number ";

            return GenericRepository.QueryCustom<EmployeeDto>(sqlString).ToList();
        }

        /// <summary>
        /// Returns employees whose typeOfApproval is not 0. Unlike the other list methods, a null
        /// or empty id list does not return an empty result. It removes the id filter, so every
        /// such employee is returned.
        /// </summary>
        public List<EmployeeDto> GetEmployeeToApproveListDto(List<Guid> idEmployeesList = null)
        {
            var query = (idEmployeesList != null && idEmployeesList.Any()) ? $"AND e.idEmployees IN ({idEmployeesList.ListGuidToStringSql()})" : string.Empty;
            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT e.*
                FROM Employees e
                WHERE e.deletedAt IS NULL AND typeOfApproval <> 0 
                  {query}
                ORDER BY e.number";

            return GenericRepository.QueryCustom<EmployeeDto>(sqlString).ToList();
        }

        /// <summary>
        /// Returns enabled employees with typeOfApproval 0, 3 or 4 whose profile is active on the
        /// date and whose month schedule for that year and month has idSchedule in that day's
        /// column. The column name is built from the day number, so the 7th of a month reads
        /// ms.day7. The profile is active when the date lies between dataInit and dataEnd
        /// inclusive. PhotoUrl always comes back empty.
        /// </summary>
        public List<EmployeViewModel> GetEmployeesOnScheduleOnDate(DateTime date, Guid idSchedule)
        {
            var sqlString = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS idEmployee, e.number AS Number, e.name AS Name, d.name AS DepartmentName, '' AS PhotoUrl
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                INNER JOIN EmployeeProfile ep ON e.idEmployees = ep.idEmployee
                INNER JOIN ProfileMonthSchedules pms ON ep.idProfile = pms.idProfile
                INNER JOIN MonthSchedules ms ON pms.idMonthSchedules = ms.idMonthSchedules
                WHERE e.deletedAt IS NULL AND d.deletedAt IS NULL AND ep.deletedAt IS NULL AND pms.deletedAt IS NULL AND ms.deletedAt IS NULL
                  AND e.enable = 'True'
                  AND e.typeOfApproval IN (0, 3, 4)
                  AND pms.year = {0}
                  AND pms.month = {1}
                  AND ms.day{2} = '{3}'
                  AND '{4}' BETWEEN ep.dataInit AND ep.dataEnd
                ORDER BY e.number", date.Year, date.Month, date.Day, idSchedule, date.DateTimeToString());

            return GenericRepository.QueryCustom<EmployeViewModel>(sqlString).ToList();
        }

        #endregion Employee

        #region Absences

        /// <summary>
        /// Returns absences that overlap the window: the start lies in it, the end lies in it, or
        /// the absence spans the whole window. For example, an absence running from before
        /// startDate to after endDate matches only the third case. That case uses the bound
        /// parameters, while the first two use string literals. Results are ordered by employee and
        /// then start date.
        /// </summary>
        public List<AbsenceDto> GetAbsenceListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<AbsenceDto>();

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT a.*
                FROM Absences a
                WHERE a.deletedAt IS NULL
                  AND a.idEmployees IN ({idEmployeesList.ListGuidToStringSql()})
                  AND (
                      a.startDate BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                      OR a.endDate BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                      OR (a.startDate < @StartDate AND a.endDate > @EndDate)
                  )
                ORDER BY a.idEmployees, a.startDate";

            return GenericRepository.QueryCustom<AbsenceDto>(sqlString, new { StartDate = startDate, EndDate = endDate }).ToList();
        }
        #endregion

        #region Vacations
        /// <summary>
        /// Returns vacations that overlap the window as absences do, or whose dateOfProccess falls
        /// inside it. approvedFilter narrows the result. JustApproved requires both approval flags
        /// to be 1, JustNotApproved requires either flag to be 0, and any other value leaves
        /// approval unfiltered.
        /// </summary>
        public List<VacationDto> GetVacationListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate, int approvedFilter = 1)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<VacationDto>();

            var AddQuery = "";
            if (approvedFilter == (int)ApprovedFilter.JustApproved)
                AddQuery = " AND v.approved = 1 AND v.approvedBySuperior = 1";
            else if (approvedFilter == (int)ApprovedFilter.JustNotApproved)
                AddQuery = "  AND (v.approved = 0 OR v.approvedBySuperior = 0)";

            var sqlString = $@"
                SET DATEFORMAT ymd;
                SELECT v.*
                FROM Vacations v
                WHERE v.deletedAt IS NULL
                  AND v.idEmployees IN ({idEmployeesList.ListGuidToStringSql()})
                  AND (
                      v.startDate BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                      OR v.endDate BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                      OR v.dateOfProccess BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                      OR (v.startDate < @StartDate AND v.endDate > @EndDate)
                  )
                  {AddQuery}
                ORDER BY v.idEmployees, v.startDate";

            return GenericRepository.QueryCustom<VacationDto>(sqlString, new { StartDate = startDate, EndDate = endDate }).ToList();
        }

        #endregion

        #region EmployeeProfile

        /// <summary>
        /// Loads profile schedules in batches of 100 ids so each IN list stays bounded. For
        /// example, 250 ids produce three calls with 100, 100 and 50 ids. The results are appended
        /// in batch order.
        /// </summary>
        public List<EmployeeProfileSchedulesDto> GetEmployeeProfileSchedulesListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<EmployeeProfileSchedulesDto>();

            List<EmployeeProfileSchedulesDto>  employeeProfileSchedulesDtoLists = new List<EmployeeProfileSchedulesDto>();
            const int batchSize = 100; // Batch size
            for (int i = 0; i < idEmployeesList.Count; i += batchSize)
            {
                var batch = idEmployeesList.Skip(i).Take(batchSize).ToList();
                var employeeProfiles = GetEmployeeProfileSchedulesListDtoBatch(batch, startDate, endDate);
                employeeProfileSchedulesDtoLists.AddRange(employeeProfiles);
            }
            return employeeProfileSchedulesDtoLists;
        }
        #endregion
    }
}
