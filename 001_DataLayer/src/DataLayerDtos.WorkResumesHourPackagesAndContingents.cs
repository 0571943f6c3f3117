/*
 * Runs read-only queries for per-user assignments, employee contracts, parameters, hour packages
 * and their summaries, vacations, contingents, cost centers, movements, tasks, automatic ins and
 * outs and the audit log. Each method builds SQL Server text, mostly prefixed with SET DATEFORMAT
 * ymd and limited to rows with deletedAt IS NULL. It runs the text through
 * GenericRepository.QueryCustom, or QueryMultipleObjects for aggregate results, and returns a list
 * or the first row or null. Methods taking an employee list return an empty list for a null or
 * empty list without reaching the database, except GetEmployeeAutomaticInOutListDtoToProcess,
 * where an empty list widens the result. Date ranges are mostly written as 'yyyy-MM-dd HH:mm:ss'
 * literals with their exact times, so callers choose where each day starts and ends. No method
 * relies on another having been called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.Repositories;
using time.track.logic;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Lists the live cost-center links of one user; the cost-center rows themselves are not
        /// joined or checked.
        /// </summary>
        public List<UserCostCenterDto> GetUserCostCenterListDtoByUser(Guid idUsers)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersCostCenter AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserCostCenterDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the live device links of one user, in no set order.
        /// </summary>
        public List<UserDeviceDto> GetUserDeviceListDtoByUser(Guid idUsers)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ur.*
                FROM UsersDevices AS ur 
                WHERE ur.deletedAt IS NULL AND ur.idUsers = '{idUsers}'";

            return GenericRepository.QueryCustom<UserDeviceDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns the sectors linked to a user, sorted by sector name. Both the sector and its
        /// UsersSectors link must be live.
        /// </summary>
        public List<SectorDto> GetSectorListDtoByUser(Guid idUsers)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT s.*
                FROM Sectors AS s
                JOIN UsersSectors AS us ON s.idSectors = us.idSectors
                WHERE s.deletedAt IS NULL AND us.deletedAt IS NULL AND us.idUsers = '{idUsers}'
                ORDER BY s.name";

            return GenericRepository.QueryCustom<SectorDto>(command, null).ToList();
        }

        /// <summary>
        /// Follows the same pattern as GetSectorListDtoByUser, for scale services reached through
        /// UsersScales on id_ScalesServices.
        /// </summary>
        public List<ScaleServiceDto> GetScaleServiceListDtoByUser(Guid idUsers)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT s.*
                FROM ScalesServices AS s
                JOIN UsersScales AS us ON s.id_ScalesServices = us.id_ScalesServices
                WHERE s.deletedAt IS NULL AND us.deletedAt IS NULL AND us.idUsers = '{idUsers}'
                ORDER BY s.name";

            return GenericRepository.QueryCustom<ScaleServiceDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the live contingent rows of one reason.
        /// </summary>
        public List<ReasonContingentDto> GetReasonContingentListDtoByReason(Guid idReasons)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT r.*
                FROM ReasonsContingent AS r
                WHERE r.deletedAt IS NULL AND r.idReasons = '{idReasons}'";

            return GenericRepository.QueryCustom<ReasonContingentDto>(command, null).ToList();
        }

        /// <summary>
        /// Reads the audit log with optional filters. WHERE 1 = 1 gives each optional condition a
        /// clause to append to with AND. Each bound is inclusive and applies on its own: with only
        /// startDate, everything from that moment on is returned. An empty actionFilter counts as
        /// no filter; a non-empty one must match Action exactly. All values go in as Dapper
        /// parameters, and rows come back by actionDate ascending.
        /// </summary>
        public List<AuditLogDto> GetAuditLogDto(DateTime? startDate = null, DateTime? endDate = null, string actionFilter = null)
        {
            var command = $@"
            SET DATEFORMAT ymd;
            SELECT * 
            FROM AuditLog
            WHERE 1 = 1";

            // Adicionar filtros opcionais
            if (startDate.HasValue)
            {
                command += " AND ActionDate >= @StartDate";
            }
            if (endDate.HasValue)
            {
                command += " AND ActionDate <= @EndDate";
            }
            if (!string.IsNullOrEmpty(actionFilter))
            {
                command += $" AND Action = @ActionFilter";
            }

            // Adicionar ordenação
            command += " ORDER BY actionDate";

            return GenericRepository.QueryCustom<AuditLogDto>(command,
                                                                     new
                                                                     {
                                                                         StartDate = startDate,
                                                                         EndDate = endDate,
                                                                         ActionFilter = actionFilter
                                                                     }).ToList();
        }
        /// <summary>
        /// Returns the contracts of the employees where both the link row and the Contracts row are
        /// live. They are sorted by startDate across all employees, not grouped per employee.
        /// </summary>
        public List<EmployeeContractDto> GetEmployeeContractListDto(List<Guid> idEmployeesList)
        {
            // IN () with no values is invalid SQL, so an empty or null list returns early and
            // never reaches the database.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeeContractDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ec.*
                FROM EmployeeContract ec
                JOIN Contracts c ON c.idContract = ec.idContract
                WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL AND ec.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY ec.startDate ";

            return GenericRepository.QueryCustom<EmployeeContractDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the live parameter rows of one employee, in no set order.
        /// </summary>
        public List<EmployeeParameterDto> GetEmployeeParameterListDto(Guid idEmployees)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ec.*
                FROM EmployeesParameters ec
                WHERE ec.deletedAt IS NULL AND ec.idEmployees = '{idEmployees}' ";

            return GenericRepository.QueryCustom<EmployeeParameterDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the live rows of one employee in EmployeesPackageHours, in no set order.
        /// </summary>
        public List<EmployeePackageHourDto> GetEmployeePackageHourListDto(Guid idEmployees)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ec.*
                FROM EmployeesPackageHours ec
                WHERE ec.deletedAt IS NULL AND ec.idEmployees = '{idEmployees}' ";

            return GenericRepository.QueryCustom<EmployeePackageHourDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns one contract link with its contract per row for one employee. Both must be live,
        /// and the inner join drops links whose contract is missing.
        /// </summary>
        public List<EmployeeContractAggregateDto> GetEmployeeContractAggregateListDto(Guid idEmployees)
        {
            // Dapper splits each row at the column named in splitOn. The empty Split1 column must
            // sit directly before the Contract columns, and the types passed below must follow the
            // same order as the SELECT.
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ec.*, '' AS Split1, c.*
                FROM EmployeeContract ec
                INNER JOIN Contracts c ON ec.idContract = c.idContract
                WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL AND ec.idEmployee = '{idEmployees}' ";

            return GenericRepository.QueryMultipleObjects<EmployeeContractAggregateDto>(command,
                                                                                            new Type[]
                                                                                            {
                                                                                                typeof(EmployeeContractDto),
                                                                                                typeof(ContractDto)
                                                                                            },
                                                                                            (objects) =>
                                                                                            {
                                                                                                // The casts follow the Type array: index 0 holds the
                                                                                                // employee contract and index 1 the contract.
                                                                                                var ec = (EmployeeContractDto)objects[0];
                                                                                                var c = (ContractDto)objects[1];
                                                                                                return new EmployeeContractAggregateDto
                                                                                                {
                                                                                                    EmployeeContract = ec,
                                                                                                    Contract = c
                                                                                                };
                                                                                            }, null, "Split1").ToList();
        }

        /// <summary>
        /// Returns the live, non-ignored movement of an employee at exactly the given date and
        /// time, or null. m.date is compared with equality, so a time off by one second finds
        /// nothing. With several matches, the first returned row is used.
        /// </summary>
        public MovementDto GetMovementDtoByEmployeeAndDate(Guid idEmployees, DateTime date, bool onlyApproved = false)
        {
            // When onlyApproved is set, the filter matches the one in GetMovementAggregateListDto:
            // a null approved passes, and a superior's approval is still required.
            var onlyApprovedQry = onlyApproved ? "AND (m.approved IS NULL OR m.approved = 'True') AND m.approvedBySuperior = 1" : string.Empty;
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT m.*
                FROM Moviments AS m
                WHERE m.deletedAt IS NULL AND m.ignored = 0
                    AND m.idEmployee = '{idEmployees}'
                    AND m.date = '{SharedUtils.DateTimeToString(date, "yyyy-MM-dd HH:mm:ss")}'
                    {onlyApprovedQry};";
            return GenericRepository.QueryCustom<MovementDto>(query, null).FirstOrDefault();
        }

        /// <summary>
        /// Looks up a live task by its code, passed as a parameter, and returns the first match or
        /// null.
        /// </summary>
        public TaskManagementDto GetTaskManagementDtoByCode(string code)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT t.*
                FROM TaskManagement AS t
                WHERE t.deletedAt IS NULL                 
                    AND t.code = @Code";

            return GenericRepository.QueryCustom<TaskManagementDto>(command, new { Code = code }).FirstOrDefault();
        }

        /// <summary>
        /// Lists the live work summaries of the employees whose date lies within startDate and
        /// endDate inclusive, with times taken as given. Passing midnight of the last day as
        /// endDate keeps only rows stamped exactly at that midnight on that day. Sorted per
        /// employee by date.
        /// </summary>
        public List<WorkResumeDto> GetWorkResumeListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<WorkResumeDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT w.*
                FROM WorkResume w
                WHERE w.deletedAt IS NULL
                  AND w.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND w.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY w.idEmployee, w.date";

            return GenericRepository.QueryCustom<WorkResumeDto>(command, null).ToList();
        }
        /// <summary>
        /// Works like GetWorkResumeListDto over HoursPackageResume, but keeps only rows whose
        /// idTypeHourPackageReal is null or equals Oids.idTypeHoursPackageRealPackageHours; rows of
        /// any other type are left out.
        /// </summary>
        public List<HourPackageResumeDto> GetHourPackageResumeListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<HourPackageResumeDto>();
            }
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM HoursPackageResume 
                WHERE deletedAt IS NULL
                  AND idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                  AND (idTypeHourPackageReal = '{Oids.idTypeHoursPackageRealPackageHours}' OR idTypeHourPackageReal IS NULL)
                ORDER BY idEmployee, date";

            return GenericRepository.QueryCustom<HourPackageResumeDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns the employees' live package summaries of any date that are neither justified by
        /// the employee nor locked, sorted per employee by date.
        /// </summary>
        public List<HourPackageResumeDto> GetHourPackageResumeListDtoToJustificationByEmployee(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<HourPackageResumeDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM HoursPackageResume 
                WHERE deletedAt IS NULL
                  AND idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND justificationByEmployee = 0 AND locked = 0
                ORDER BY idEmployee, date";

            return GenericRepository.QueryCustom<HourPackageResumeDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the employees' live hour-package rows, newest date first within each employee.
        /// </summary>
        public List<HourPackageDto> GetHourPackageListDto(List<Guid> idEmployeesList,
                                                          DateTime? startDate = null,
                                                          DateTime? endDate = null)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<HourPackageDto>();
            }

            var dateFilter = string.Empty;
            // The date range applies only when both bounds are given. A single bound is ignored
            // and all dates are returned.
            if (startDate.HasValue && endDate.HasValue)
            {
                dateFilter = $"AND date BETWEEN '{SharedUtils.DateTimeToString(startDate.Value, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate.Value, "yyyy-MM-dd HH:mm:ss")}'";
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM HoursPackage 
                WHERE deletedAt IS NULL
                  AND idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  {dateFilter}
                ORDER BY idEmployee, date DESC";

            return GenericRepository.QueryCustom<HourPackageDto>(command, null).ToList();
        }

        /// <summary>
        /// Filters at month level on the year and month columns, so the day and time of both bounds
        /// are ignored. Each (year, month) pair is compared year first, then month. With a start in
        /// month 11 of one year and an end in month 2 of the next, months 11 and 12 of the first
        /// year and months 1 and 2 of the second pass. Month 10 of the first year fails, because
        /// its year equals the start year and 10 is below 11.
        /// </summary>
        public List<HourPackageManualAdjustmentDto> GetHourPackageManualAdjustmentListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<HourPackageManualAdjustmentDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM HoursPackageManualAdjustments 
                WHERE deletedAt IS NULL
                  AND idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND (year > {startDate.Year} OR (year = {startDate.Year} AND month >= {startDate.Month}))
                  AND (year < {endDate.Year} OR (year = {endDate.Year} AND month <= {endDate.Month}))
                ORDER BY idEmployees, year, month";

            return GenericRepository.QueryCustom<HourPackageManualAdjustmentDto>(command, null).ToList();
        }


        /// <summary>
        /// Reads the live vacation summary of one employee, matching the year column against the
        /// year written as a quoted literal.
        /// </summary>
        public VacationResumeDto GetVacationResumeDtoByEmployeeAndYear(Guid idEmployees, int year)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT vr.*
                FROM VacationsResume vr
                WHERE vr.deletedAt IS NULL
                  AND vr.idEmployee = '{idEmployees}'
                  AND vr.year = '{year}'";

            // Returns null when the employee has no summary for that year.
            return GenericRepository.QueryCustom<VacationResumeDto>(command, null).FirstOrDefault();
        }

        /// <summary>
        /// Gives the list form of GetVacationResumeDtoByEmployeeAndYear: every live summary of the
        /// listed employees for that year, in no set order.
        /// </summary>
        public List<VacationResumeDto> GetVacationResumeListDtoByEmployeeAndYear(List<Guid> idEmployeesList, int year)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<VacationResumeDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT vr.*
                FROM VacationsResume vr
                WHERE vr.deletedAt IS NULL
                  AND vr.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND vr.year = '{year}'";

            return GenericRepository.QueryCustom<VacationResumeDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns package summaries in the range that the employee has justified but that are not
        /// approved yet (justificationByEmployee = 1, approved = 0). Dates are used with their
        /// exact times, and rows are sorted per employee by date.
        /// </summary>
        public List<HourPackageResumeDto> GetHourPackageResumeListDtoNotApproved(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<HourPackageResumeDto>();
            }
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT hpr.*
                FROM HoursPackageResume hpr
                WHERE hpr.deletedAt IS NULL
                    AND hpr.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND hpr.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                    AND hpr.approved = 0 
                    AND hpr.justificationByEmployee = 1
                ORDER BY hpr.idEmployee, hpr.date";

            return GenericRepository.QueryCustom<HourPackageResumeDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns unfinished task movements (done = 0) started within the range, where a listed
        /// employee is either the assigned employee or the one who started it; that is why the same
        /// id list fills two IN clauses. Sorting is by idEmployees, so a row matched only through
        /// idEmployeesThatStarted sorts under its assigned employee.
        /// </summary>
        public List<TaskManagementEmployeeOrMachineMovementDto> GetTaskManagementEmployeeOrMachineMovementListDtoToClose(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<TaskManagementEmployeeOrMachineMovementDto>();
            }
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT tmemm.*
                FROM TaskManagementEmployeesOrMachinesMovements tmemm
                WHERE tmemm.deletedAt IS NULL
                    AND (tmemm.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) OR tmemm.idEmployeesThatStarted IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}))
                    AND tmemm.startDate BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                    AND tmemm.done = 0 
                ORDER BY tmemm.idEmployees, tmemm.startDate";

            return GenericRepository.QueryCustom<TaskManagementEmployeeOrMachineMovementDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns the employees' live contingent assignments whose Contingent row is also live,
        /// sorted per employee by startDate.
        /// </summary>
        public List<EmployeeContingentDto> GetEmployeeContingentListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeeContingentDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ec.*
                FROM EmployeesContingent ec
                JOIN Contingent c ON c.idContingent = ec.idContingent
                WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL 
                    AND ec.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY ec.idEmployees, ec.startDate";

            return GenericRepository.QueryCustom<EmployeeContingentDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns contingent values only when the value row, its parent assignment and its
        /// contingent are all live. A value whose assignment was removed is left out even if its
        /// own row is live.
        /// </summary>
        public List<EmployeeContingentValueDto> GetEmployeeContingentValueListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeeContingentValueDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ecv.*
                FROM EmployeesContingentValues ecv
                JOIN EmployeesContingent ec ON ec.idEmployeesContingent = ecv.idEmployeesContingent
                JOIN Contingent c ON c.idContingent = ecv.idContingent
                WHERE ecv.deletedAt IS NULL AND ec.deletedAt IS NULL AND c.deletedAt IS NULL 
                    AND ecv.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY ecv.idEmployees, ecv.startDate";

            return GenericRepository.QueryCustom<EmployeeContingentValueDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns the values of a single employee contingent assignment.
        /// </summary>
        public List<EmployeeContingentValueDto> GetEmployeeContingentListDto(Guid idEmployeesContingent)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ecv.*
                FROM EmployeesContingentValues ecv
                JOIN EmployeesContingent ec ON ec.idEmployeesContingent = ecv.idEmployeesContingent
                JOIN Contingent c ON c.idContingent = ecv.idContingent
                WHERE ecv.deletedAt IS NULL AND ec.deletedAt IS NULL AND c.deletedAt IS NULL 
                    AND ecv.idEmployeesContingent = '{idEmployeesContingent}' ";

            return GenericRepository.QueryCustom<EmployeeContingentValueDto>(command, null).ToList();
        }

        /// <summary>
        /// Lists the live reason links of one contingent, the reverse lookup of
        /// GetReasonContingentListDtoByReason.
        /// </summary>
        public List<ReasonContingentDto> GetReasonContingentListDtoByContingent(Guid idContingent)
        {
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT rc.*
                FROM ReasonsContingent rc
                WHERE rc.deletedAt IS NULL
                    AND rc.idContingent = '{idContingent}' ";

            return GenericRepository.QueryCustom<ReasonContingentDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns the employees' live cost-center assignments whose CostCenter row is live,
        /// grouped by employee.
        /// </summary>
        public List<EmployeeCostCenterDto> GetEmployeeCostCenterListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeeCostCenterDto>();
            }

            var command = $@"
                SET DATEFORMAT ymd;
                SELECT ecc.*
                FROM EmployeesCostCenter ecc
                JOIN CostCenter c ON c.idCostCenter = ecc.idCostCenter
                WHERE ecc.deletedAt IS NULL AND c.deletedAt IS NULL
                    AND ecc.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY ecc.idEmployees ";

            return GenericRepository.QueryCustom<EmployeeCostCenterDto>(command, null).ToList();
        }

        /// <summary>
        /// Returns each counted movement of the employees in the range with its employee, device,
        /// movement type and user, oldest first. A movement is kept only when it is live, not
        /// ignored and approved by a superior, and its approved value is null or equal to 'True'.
        /// The inner joins also drop movements whose device, type or user row is missing.
        /// </summary>
        public List<MovementAggregateDto> GetMovementAggregateListDto(List<Guid> idEmployeesList,
                                                                       DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<MovementAggregateDto>();
            }

            // Split1 to Split4 cut each row into five parts, in the order of the Type array below.
            // e.* comes first although FROM starts with Moviments, because the SELECT order, not
            // the FROM order, decides the segments.
            var command = $@"                
                SET DATEFORMAT ymd;
                SELECT e.*, '' AS Split1, m.*, '' AS Split2, d.*, '' AS Split3, mt.*, '' AS Split4, u.*
                FROM Moviments AS m
                JOIN Employees e ON e.idEmployees = m.idEmployee
                JOIN Devices d ON d.idDevices = m.device
                JOIN MovimentsType mt ON mt.idMovimentsType = m.movimentType
                JOIN Users u ON u.idUsers = m.idUser
                WHERE m.deletedAt IS NULL 
                    AND m.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND m.ignored = 0
                    AND m.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                    AND (m.approved IS NULL OR m.approved = 'True')
                    AND m.approvedBySuperior = 1
                ORDER BY m.date ASC";

            return GenericRepository.QueryMultipleObjects<MovementAggregateDto>(command,
                                                                                    new Type[]
                                                                                    {
                                                                                        typeof(EmployeeDto),
                                                                                        typeof(MovementDto),
                                                                                        typeof(DeviceDto),
                                                                                        typeof(MovimentTypeDto),
                                                                                        typeof(UserDto)
                                                                                    },
                                                                                    (objects) =>
                                                                                    {
                                                                                        // Each cast takes the segment at the same index as
                                                                                        // its type in the array above.
                                                                                        var e = (EmployeeDto)objects[0];
                                                                                        var m = (MovementDto)objects[1];
                                                                                        var d = (DeviceDto)objects[2];
                                                                                        var mt = (MovimentTypeDto)objects[3];
                                                                                        var u = (UserDto)objects[4];
                                                                                        return new MovementAggregateDto
                                                                                        {
                                                                                            Employee = e,
                                                                                            Movement = m,
                                                                                            Device = d,
                                                                                            MovimentType = mt,
                                                                                            User = u
                                                                                        };
                                                                                    }, null, "Split1,Split2,Split3,Split4").ToList();
        }

        /// <summary>
        /// Selects active automatic in/out entries that are due to run again. lastRun must be
        /// before the entry's own endDate column and before the cutoff below. The employee must be
        /// enabled and have typeOfApproval 0, 3 or 4. Rows are sorted per employee by time.
        /// </summary>
        public List<EmployeeAutomaticInOutDto> GetEmployeeAutomaticInOutListDtoToProcess(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null)
            {
                return new List<EmployeeAutomaticInOutDto>();
            }
            // A null list returns nothing, but an empty list drops the employee filter entirely,
            // so rows for every employee are returned. This differs from the other list methods,
            // which return nothing when the list is empty.
            var idEmployeesQry = idEmployeesList.Count == 0 ? string.Empty : $"AND eaio.idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})";
            // DateTime.Now.Date.AddSeconds(-1) is today's midnight minus one second. For a call at
            // 10:00, the cutoff is 23:59:59 of the previous day, so an entry with lastRun at 08:00
            // today, or at that exact second, is skipped.
            var command = $@"
                SET DATEFORMAT ymd;
                SELECT eaio.*
                FROM EmployeesAutomaticInsOuts eaio
                JOIN Employees e ON e.idEmployees = eaio.idEmployee
                WHERE eaio.deletedAt IS NULL
                    AND eaio.active = 1 
                    AND eaio.lastRun < endDate
                    AND eaio.lastRun < '{SharedUtils.DateTimeToString(DateTime.Now.Date.AddSeconds(-1), "yyyy-MM-dd HH:mm:ss")}'
                    AND e.enable = 1 AND e.typeOfApproval IN (0, 3, 4)
                    {idEmployeesQry}
                ORDER BY eaio.idEmployee, eaio.time ";

            return GenericRepository.QueryCustom<EmployeeAutomaticInOutDto>(command, null).ToList();
        }
    }
}
