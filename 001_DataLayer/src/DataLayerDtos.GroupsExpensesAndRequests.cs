/*
 * Read-only queries that fetch soft-delete-aware lists and single records (groups, profiles,
 * schedules, cost centres, departments, devices, employees, expenses, superiors, requests, zones,
 * users) and return them as DTOs. Each method builds its own T-SQL text, splicing GUID lists
 * through SharedUtils.ListGuidToStringSql and dates as "yyyy-MM-dd HH:mm:ss" literals read under
 * SET DATEFORMAT ymd. It then hands the text to GenericRepository, which maps rows onto the DTO
 * type. Two methods map several tables per row into aggregate DTOs. The methods share no state and
 * need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Returns the live groups of the given employees, ordered by name. There is no DISTINCT,
        /// so a group shared by two listed employees appears once per employee link.
        /// </summary>
        public List<GroupDto> GetGroupListDto(List<Guid> idEmployeesList)
        {
            // A null or empty list returns an empty result without querying. This also avoids
            // building an empty IN () list.
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<GroupDto>();

            // SET DATEFORMAT ymd makes the server read date literals as year-month-day whatever
            // the session language.
            string query = @"
                SET DATEFORMAT ymd;
                SELECT g.*
                FROM GroupsEmployees eg
                JOIN Groups g ON g.idGroups = eg.idGroups
                WHERE eg.deletedAt IS NULL AND g.deletedAt IS NULL 
                AND eg.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY g.name ";
            return GenericRepository.QueryCustom<GroupDto>(query).ToList();
        }

        /// <summary>
        /// Returns the raw employee-to-group link rows that are not soft-deleted. Unlike
        /// GetGroupListDto it does not check whether the group itself is deleted.
        /// </summary>
        public List<GroupEmployeeDto> GetGroupEmployeeListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<GroupEmployeeDto>();

            string query = @"
                SET DATEFORMAT ymd;
                SELECT eg.*
                FROM GroupsEmployees eg
                WHERE eg.deletedAt IS NULL 
                AND eg.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + "); ";
            return GenericRepository.QueryCustom<GroupEmployeeDto>(query).ToList();
        }

        /// <summary>
        /// Same as GetGroupEmployeeListDto but for visitor links in GroupsVisitors. A null or empty
        /// list returns an empty result.
        /// </summary>
        public List<GroupVisitorDto> GetGroupVisitorListDto(List<Guid> idVisitorsList)
        {
            if (idVisitorsList == null || !idVisitorsList.Any())
                return new List<GroupVisitorDto>();

            string query = @"
                SET DATEFORMAT ymd;
                SELECT eg.*
                FROM GroupsVisitors eg
                WHERE eg.deletedAt IS NULL 
                AND eg.idVisitors IN (" + SharedUtils.ListGuidToStringSql(idVisitorsList) + "); ";
            return GenericRepository.QueryCustom<GroupVisitorDto>(query).ToList();
        }

        /// <summary>
        /// The department list must not be null, since Count is read directly. An empty list means
        /// no department filter, so every live profile is returned. This is the opposite of the
        /// group methods, which return nothing for an empty list.
        /// </summary>
        public List<ProfileDto> GetProfileListDtos(List<Guid> idDepartmentList)
        {
            // A profile passes if it is open to all departments, if it is the one fixed id written
            // here, or if it is linked through ProfileDepartments to any listed department.
            string filteredDepartments = idDepartmentList.Count == 0 ? string.Empty :
                "AND (availableToAllDepartments = 1 OR idProfile = '88ef540a-3a00-4187-9cd8-89bd5877e692' OR idProfile in (SELECT idProfile FROM ProfileDepartments WHERE idDepartment in (" + SharedUtils.ListGuidToStringSql(idDepartmentList) + ")))";

            string query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Profile 
                WHERE deletedAt IS NULL 
                " + filteredDepartments + @"
                ORDER BY name ";
            return GenericRepository.QueryCustom<ProfileDto>(query).ToList();
        }

        /// <summary>
        /// Mirrors GetProfileListDtos for schedules. An empty list returns all live schedules, and
        /// a non-empty one keeps schedules that are open to all departments, the fixed id, or
        /// linked via SchedulesDepartments.
        /// </summary>
        public List<ScheduleDto> GetScheduleListDtos(List<Guid> idDepartmentList)
        {
            string filteredDepartments = idDepartmentList.Count == 0 ? string.Empty :
                "AND (availableToAllDepartments = 1 OR idSchedules = '0c4ee874-5dfc-4f9d-8b8f-be71e65fb8af' OR idSchedules in (SELECT idSchedules FROM SchedulesDepartments WHERE idDepartment in (" + SharedUtils.ListGuidToStringSql(idDepartmentList) + ")))";

            string query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Schedules 
                WHERE deletedAt IS NULL 
                " + filteredDepartments + @"
                ORDER BY name ";
            return GenericRepository.QueryCustom<ScheduleDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live department links of one profile, in no set order.
        /// </summary>
        public List<ProfileDepartmentDto> GetProfileDepartmentListDtoByProfile(Guid idProfile)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM ProfileDepartments
                WHERE deletedAt IS NULL
                    AND idProfile = '{0}' ", idProfile);

            return GenericRepository.QueryCustom<ProfileDepartmentDto>(query).ToList();
        }

        public List<CostCenterDto> GetCostCenterListDtoByUser(Guid idUsers, bool isAdmin)
        {
            string query;
            // Admins see every live cost centre. Other users see only centres linked to them,
            // where both the centre and the link are not soft-deleted.
            if (isAdmin)
            {
                query = @"
                SELECT *
                FROM CostCenter
                WHERE deletedAt IS NULL
                ORDER BY name";
            }
            else
            {
                // The join has no DISTINCT, so two live link rows for the same user and centre
                // would list that centre twice.
                query = string.Format(@"
                SELECT cc.*
                FROM CostCenter cc
                JOIN UsersCostCenter ucc ON cc.idCostCenter = ucc.idCostCenter
                WHERE cc.deletedAt IS NULL AND ucc.deletedAt IS NULL AND ucc.idUsers = '{0}'
                ORDER BY cc.name", idUsers);
            }

            return GenericRepository.QueryCustom<CostCenterDto>(query).ToList();
        }

        /// <summary>
        /// Same admin/non-admin split as GetCostCenterListDtoByUser, using UsersDepartment as the
        /// link table.
        /// </summary>
        public List<DepartmentDto> GetDepartmentListDtoByUser(Guid idUsers, bool isAdmin)
        {
            string query;
            if (isAdmin)
            {
                query = @"
                SELECT *
                FROM Department
                WHERE deletedAt IS NULL
                ORDER BY name";
            }
            else
            {
                query = string.Format(@"
                SELECT d.*
                FROM Department d
                JOIN UsersDepartment ud ON d.idDepartment = ud.idDepartment
                WHERE d.deletedAt IS NULL AND ud.deletedAt IS NULL AND ud.idUsers = '{0}'
                ORDER BY d.name", idUsers);
            }

            return GenericRepository.QueryCustom<DepartmentDto>(query).ToList();
        }

        /// <summary>
        /// Same admin/non-admin split as the cost-centre and department methods, using UsersDevices
        /// as the link table.
        /// </summary>
        public List<DeviceDto> GetDeviceListDtoByUser(Guid idUsers, bool isAdmin)
        {
            string query;
            if (isAdmin)
            {
                query = @"
                SELECT *
                FROM Devices
                WHERE deletedAt IS NULL
                ORDER BY name";
            }
            else
            {
                query = string.Format(@"
                SELECT d.*
                FROM Devices d
                JOIN UsersDevices ud ON d.idDevices = ud.idDevices
                WHERE d.deletedAt IS NULL AND ud.deletedAt IS NULL AND ud.idUsers = '{0}'
                ORDER BY d.name", idUsers);
            }

            return GenericRepository.QueryCustom<DeviceDto>(query).ToList();
        }

        public DeviceDto GetDeviceDtoBySerialNumber(string serialNumber)
        {
            string query = @"
                SET DATEFORMAT ymd;

                SELECT TOP 1 d.*
                FROM Devices d
                WHERE d.deletedAt IS NULL
                  AND d.serialNumber = @serialNumber
                ORDER BY d.serialNumber;
            ";

            // A null serial is sent as an empty string. FirstOrDefault yields the type's default
            // value when no live device matches.
            return GenericRepository.QueryCustom<DeviceDto>(query, new { serialNumber = serialNumber ?? string.Empty }).FirstOrDefault();
        }

        /// <summary>
        /// Returns employees with their department, city and current profile, ordered by employee
        /// number. The filter chosen below decides which employees the caller may see.
        /// </summary>
        public List<EmployeeAggregateDto> GetEmployeeListDtoByUser(Guid idUsers, bool isAdmin, bool onlyIsData, Guid idEmployees)
        {
            string filterUser;
            // isAdmin is checked first, so onlyIsData is ignored for admins.
            if (isAdmin)
            {
                // Admins see every live employee whose typeOfApproval is 0, 3 or 4, except the one
                // id held in Oids.idEmployee.
                filterUser = string.Format("AND e.typeOfApproval IN (0, 3, 4) AND e.idEmployees <> '{0}'", Oids.idEmployee);
            }else if (onlyIsData)
            {
                // With onlyIsData, only the employee passed in is returned, and the typeOfApproval
                // restriction does not apply.
                filterUser = string.Format("AND e.idEmployees = '{0}'", idEmployees);
            }else
            {
                // Other users see employees with typeOfApproval 0, 3 or 4 who meet any of three
                // conditions: they are in a department linked to idUsers, they have idEmployees as
                // a live superior, or they are idEmployees itself. idEmployees fills both {1} and
                // {2}.
                filterUser = string.Format(@"AND e.typeOfApproval IN (0, 3, 4)
                    AND (
                        e.idDepartment IN (SELECT idDepartment FROM UsersDepartment WHERE deletedAt IS NULL AND idUsers = '{0}')
                        OR e.idEmployees IN (SELECT idEmployees FROM EmployeeSuperior WHERE deletedAt IS NULL AND idEmployeesSuperior = '{1}')
                        OR e.idEmployees = '{2}'
                    ) ", idUsers, idEmployees, idEmployees);
            }

            // The INNER JOINs drop employees with no matching department or city. OUTER APPLY
            // picks at most one live EmployeeProfile whose dataInit..dataEnd range contains the
            // current time and whose profile is not deleted. Employees without one still appear,
            // with NULL profile columns. The empty Split1..Split3 columns mark where each table's
            // columns begin.
            string query = @"
                SET DATEFORMAT ymd;
                SELECT e.*, '' AS Split1, d.*, '' AS Split2, c.*, '' AS Split3, p.*
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                INNER JOIN City c ON e.city = c.idCity
                OUTER APPLY (
                    SELECT TOP 1 ep.idProfile
                    FROM EmployeeProfile ep
                    WHERE ep.deletedAt IS NULL 
                      AND ep.idEmployee = e.idEmployees
                      AND '" + SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss", false) + @"' BETWEEN ep.dataInit AND ep.dataEnd
                      AND EXISTS (SELECT 1 FROM Profile p2 WHERE p2.idProfile = ep.idProfile AND p2.deletedAt IS NULL)
                ) ep
                LEFT JOIN Profile p ON p.idProfile = ep.idProfile AND p.deletedAt IS NULL

                WHERE e.deletedAt IS NULL " + filterUser + @"
                ORDER BY e.number;";

            // Each row is cut at the Split1, Split2 and Split3 marker columns into four objects,
            // in the order of the Type array. The lambda then assembles them into one
            // EmployeeAggregateDto.
            return GenericRepository.QueryMultipleObjects<EmployeeAggregateDto>(
                query,
                new Type[] { typeof(EmployeeDto), typeof(DepartmentDto), typeof(CityDto), typeof(ProfileDto) },
                objects =>
                {
                    var employee = (EmployeeDto)objects[0]; // Employee
                    var department = (DepartmentDto)objects[1]; // Department
                    var city = (CityDto)objects[2]; // City 
                    // When the profile part comes back null, a fresh ProfileDto is used instead.
                    // As a result, Profile in the result is never null.
                    var profile = (ProfileDto)objects[3] ?? new ProfileDto(); // Fallback para null

                    return new EmployeeAggregateDto
                    {
                        Employee = employee,
                        Department = department,
                        City = city,
                        Profile = profile
                    };
                 },
                null,
                "Split1,Split2,Split3").ToList();
        }

        /// <summary>
        /// Returns the live departments linked to one schedule through live SchedulesDepartments
        /// rows.
        /// </summary>
        public List<DepartmentDto> GetDepartmentListDtoBySchedule(Guid idSchedules)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT d.*
                FROM SchedulesDepartments sd
                JOIN Department d ON sd.idDepartment = d.idDepartment
                WHERE sd.deletedAt IS NULL AND d.deletedAt IS NULL
                    AND sd.idSchedules = '{0}' ", idSchedules);

            return GenericRepository.QueryCustom<DepartmentDto>(query).ToList();
        }

        /// <summary>
        /// Returns expenses of the given employees requested in the inclusive range from startDate
        /// to endDate. Each row carries the employee, department and expense-type names, plus a
        /// text summary of approvals. Rows are ordered by employee, then by request date.
        /// </summary>
        public List<ExpenseWithApprovalsDto> GetExpenseListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate, int option)
        {
            // A null or empty employee list returns an empty result without querying.
            if (idEmployeesList == null || !idEmployeesList.Any())
                return new List<ExpenseWithApprovalsDto>();

            // option 1, 2 and 3 select status 0, 1 and 2, and option 4 selects paid expenses. Any
            // other value, such as 0, applies no extra filter.
            string filter = string.Empty;
            if (option == 1) { filter = "AND e.status = 0"; }
            else if (option == 2) { filter = "AND e.status = 1"; }
            else if (option == 3) { filter = "AND e.status = 2"; }
            else if (option == 4) { filter = "AND e.paid = 1"; }

            // The STUFF/FOR XML PATH subquery joins the approvals into one string, oldest first.
            // Each approval starts with CHAR(10), and STUFF removes the first character, so
            // entries end up separated by newlines. An approvalStatus of 1 prints Aprovado and any
            // other value prints Rejeitado. Style 120 prints the date as yyyy-mm-dd hh:mi:ss. With
            // no approvals the subquery is NULL, so Approvals is NULL.
            string query = @"
                SET DATEFORMAT ymd;
                SELECT 
                    e.id AS IdExpenses,
                    e.idEmployees AS IdEmployees,
                    e.idExpenseTypes AS IdExpenseTypes,
                    emp.number AS EmployeeNumber,
                    emp.name AS EmployeeName,
                    d.name AS DepartmentName,
                    et.name AS ExpenseType,
                    e.status AS Status,
                    e.description AS Description,
                    e.requestedValue AS RequestedValue,
                    e.approvedValue AS ApprovedValue,
                    e.approvalLevel AS ApprovalLevel,
                    e.expectedPaymentDate AS ExpectedPaymentDate,
                    e.paid AS Paid,
                    e.RequestDate AS RequestDate,
                    STUFF(
                        (
                            SELECT CHAR(10) + approver.name + ' (' + 
                                    CASE WHEN ea.approvalStatus = 1 THEN 'Aprovado' ELSE 'Rejeitado' END + 
                                    ' em ' + CONVERT(VARCHAR, ea.approvalDate, 120) + ')'
                            FROM ExpenseApprovals ea
                            LEFT JOIN Employees approver ON ea.idEmployees = approver.idEmployees
                            WHERE ea.idExpenses = e.id
                            ORDER BY ea.approvalDate ASC 
                            FOR XML PATH(''), TYPE
                        ).value('.', 'NVARCHAR(MAX)'), 1, 1, ''
                    ) AS Approvals
                FROM Expenses e
                JOIN Employees emp ON e.idEmployees = emp.idEmployees
                JOIN ExpenseTypes et ON e.idExpenseTypes = et.id
                JOIN Department d ON emp.idDepartment = d.idDepartment
                WHERE e.deletedAt IS NULL
                    AND e.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                    AND e.requestDate BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + @"' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'
                    " + filter + @"
                ORDER BY e.idEmployees, e.requestDate";

            return GenericRepository.QueryCustom<ExpenseWithApprovalsDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live attachment rows of one expense, in no set order.
        /// </summary>
        public List<ExpenseAttachmentDto> GetExpenseAttachmentListDtoByExpense(Guid id)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT ea.*
                FROM ExpenseAttachments ea
                WHERE ea.deletedAt IS NULL 
                    AND ea.idExpenses = '{0}' ", id);

            return GenericRepository.QueryCustom<ExpenseAttachmentDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live superior links in which the given employee is the subordinate.
        /// </summary>
        public List<EmployeeSuperiorDto> GetEmployeeSuperiorListDtoByEmployee(Guid idEmployees)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeeSuperior
                WHERE deletedAt IS NULL
                    AND idEmployees = '{0}' ", idEmployees);

            return GenericRepository.QueryCustom<EmployeeSuperiorDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live superior links in which the given employee is the superior.
        /// </summary>
        public List<EmployeeSuperiorDto> GetEmployeeSuperiorListDtoBySuperior(Guid idEmployeesSuperior)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeeSuperior
                WHERE deletedAt IS NULL
                    AND idEmployeesSuperior = '{0}' ", idEmployeesSuperior);

            return GenericRepository.QueryCustom<EmployeeSuperiorDto>(query).ToList();
        }

        /// <summary>
        /// Returns an employee's live superior links, ordered by level, where typeOfLevel contains
        /// the given text anywhere. For example, "A" matches both "A" and "AB".
        /// </summary>
        public List<EmployeeSuperiorDto> GetEmployeeSuperiorListDtoByEmployeeAndType(Guid idEmployees, string typeOfLevel)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeeSuperior
                WHERE deletedAt IS NULL
                    AND idEmployees = '{0}' 
                    AND typeOfLevel like '%' + @typeOfLevel + '%'
                ORDER BY level", idEmployees);

            // A null typeOfLevel becomes an empty string, so the pattern is '%%' and matches every
            // non-null typeOfLevel.
            return GenericRepository.QueryCustom<EmployeeSuperiorDto>(query, new { typeOfLevel = typeOfLevel ?? string.Empty }).ToList();
        }

        /// <summary>
        /// Rows are ordered by employee number and start date across both halves of the UNION.
        /// Department rows leave relatedNumber empty and show the current department next to the
        /// historical one. Superior rows only count superiors whose enable bit is 1 (the 'True'
        /// literal converts to 1) and whose typeOfApproval is 0, 3 or 4. Both date ranges are
        /// inclusive.
        /// </summary>
        public List<EmployeeChangeHistory> GetEmployeeChangeHistoryDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // UNION merges department moves that started in the range with superior links
            // created in the range. Removed superior links show deletedAt as endDate.
            string query = @"
            SET DATEFORMAT ymd;
            SELECT e1.number, e1.name, d.name AS department, '' AS relatedNumber, d2.name AS relatedName, dh.startDate AS startDate, dh.endDate AS endDate, 'Departamento' AS type
            FROM Employees e1
            INNER JOIN Department d ON e1.idDepartment = d.idDepartment
            INNER JOIN DepartmentHistory dh ON e1.idEmployees = dh.idEmployee
            INNER JOIN Department d2 ON dh.idDepartment = d2.idDepartment
            WHERE e1.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
            AND dh.startDate BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'

            UNION

            SELECT e1.number, e1.name, d.name AS department, e2.number AS relatedNumber, e2.name AS relatedName, es.createdAt AS startDate, es.deletedAt AS endDate, 'Chefia' AS type
            FROM Employees e1
            INNER JOIN Department d ON e1.idDepartment = d.idDepartment
            INNER JOIN EmployeeSuperior es ON e1.idEmployees = es.idEmployees
            INNER JOIN Employees e2 ON es.idEmployeesSuperior = e2.idEmployees
            WHERE e2.enable = 'True' AND e2.typeOfApproval IN (0, 3, 4)
            AND e1.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
            AND es.createdAt BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"'

            ORDER BY number, startDate;";

            return GenericRepository.QueryCustom<EmployeeChangeHistory>(query).ToList();
        }
        /// <summary>
        /// Several live rows may share idGeneral. Ordering by createdAt DESC makes FirstOrDefault
        /// return the newest one, or the default value when none exist.
        /// </summary>
        public TrackingRequestDto GetTrackingRequestDtoByIdGeneral(Guid idGeneral)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT t.*
                FROM TrackingRequests AS t
                WHERE t.deletedAt IS NULL                 
                    AND t.idGeneral = '{0}'
                ORDER BY createdAt DESC ", idGeneral);

            return GenericRepository.QueryCustom<TrackingRequestDto>(query).FirstOrDefault();
        }
        /// <summary>
        /// deleted = true drops the deletedAt filter, so soft-deleted rows are returned together
        /// with live ones.
        /// </summary>
        public List<EmployeeDataChangedDto> GetEmployeeDataChangedListDto(bool approved, bool deleted, string order)
        {
            string filter = "";
            if (!deleted)
            {
                // The trailing AND joins onto the approved test. When the filter is empty, the
                // WHERE clause still starts with a valid condition.
                filter = "edc.deletedAt IS NULL AND";
            }

            // Only "DESC", trimmed and in any letter case, sorts newest first; anything else is ASC.
            string sortOrder = string.Equals(order?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";

            // approved goes through SharedUtils.BoolToInt and is compared as a quoted literal.
            // ORDER BY only ever receives the fixed word ASC or DESC, never the caller's text.
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT edc.*
                FROM EmployeesDataChanged edc
                WHERE {0} edc.approved = '{1}' 
                ORDER BY edc.createdAt {2} ", filter, SharedUtils.BoolToInt(approved), sortOrder);

            return GenericRepository.QueryCustom<EmployeeDataChangedDto>(query).ToList();
        }

        /// <summary>
        /// Returns material requests created in the inclusive date range for the listed employees,
        /// oldest first. option 1, 2 and 3 select status 0, 1 and 2, and any other option applies
        /// no status filter.
        /// </summary>
        public List<MaterialRequestDto> GetMaterialRequestListDtoByEmployees(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate, int option)
        {
            string filter = "";
            if (option == 1) { filter = "AND mr.status = 0"; }
            else if (option == 2) { filter = "AND mr.status = 1"; }
            else if (option == 3) { filter = "AND mr.status = 2"; }


            // Putting the employee IN list in the INNER JOIN condition restricts rows exactly as a
            // WHERE test would.
            string query = @"SET DATEFORMAT ymd 
            SELECT mr.*
            FROM MaterialRequest mr
            INNER JOIN Employees e ON mr.idEmployees = e.idEmployees AND e.idEmployees in (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
            WHERE mr.deletedAt IS NULL AND mr.createdAt BETWEEN '" + SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss") + "' AND '" + SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss") + @"' " + filter + @"
            ORDER BY mr.createdAt ";

            return GenericRepository.QueryCustom<MaterialRequestDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live files of one material request, ordered by file name.
        /// </summary>
        public List<MaterialRequestFileDto> GetMaterialRequestFileListDtoByMaterialRequest(Guid idMaterialRequest)
        {
            string query = string.Format(@"SET DATEFORMAT ymd 
            SELECT mr.*
            FROM MaterialRequestFiles mr
            WHERE mr.deletedAt IS NULL AND mr.idMaterialRequest = '{0}' 
            ORDER BY mr.fileName ", idMaterialRequest);

            return GenericRepository.QueryCustom<MaterialRequestFileDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live messages of one material request, in creation order.
        /// </summary>
        public List<MaterialRequestMessageDto> GetMaterialRequestMessageListDtoByMaterialRequest(Guid idMaterialRequest)
        {
            string query = string.Format(@"SET DATEFORMAT ymd 
            SELECT mr.*
            FROM MaterialRequestMessages mr
            WHERE mr.deletedAt IS NULL AND mr.idMaterialRequest = '{0}' 
            ORDER BY mr.createdAt ", idMaterialRequest);

            return GenericRepository.QueryCustom<MaterialRequestMessageDto>(query).ToList();
        }

        /// <summary>
        /// Returns live hour-package summaries that the listed employees justified, ordered by
        /// employee number and then date.
        /// </summary>
        public List<HourPackageResumeDto> GetHourPackageResumeListDtoToApproveByEmployees(List<Guid> idEmployeesList, bool deleted)
        {
            // deleted = true selects approved rows of the type held in
            // Oids.idTypeHoursPackageRealIgnore. deleted = false selects all unapproved rows.
            string filter = deleted ? $"AND hpr.approved = 'true' AND hpr.idTypeHourPackageReal = '{Oids.idTypeHoursPackageRealIgnore}'" : "AND hpr.approved = 'false'";

            string query = @"SET DATEFORMAT ymd 
            SELECT hpr.*
            FROM HoursPackageResume hpr
            INNER JOIN Employees e ON hpr.idEmployee = e.idEmployees AND e.idEmployees in (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + $@")
            WHERE hpr.deletedAt IS NULL AND hpr.justificationByEmployee = 'true' {filter}
            ORDER BY e.number, hpr.date ";

            return GenericRepository.QueryCustom<HourPackageResumeDto>(query).ToList();
        }

        /// <summary>
        /// Returns the live justifications of one absence, ordered by justification name.
        /// </summary>
        public List<AbsencesJustificationDto> GetAbsencesJustificationListDtoByAbsence(Guid idAbsence)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT a.*
                FROM AbsencesJustification a
                WHERE a.deletedAt IS NULL 
                    AND a.idAbsences = '{0}'
                ORDER BY a.justificationName", idAbsence);

            return GenericRepository.QueryCustom<AbsencesJustificationDto>(query).ToList();
        }

        /// <summary>
        /// Ordering by idPolygons, then createdAt, keeps the rows of each polygon together and in
        /// creation order.
        /// </summary>
        public List<ZoneGeofenceDto> GetZoneGeofenceListDtoByZone(Guid idZones)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT z.*
                FROM ZonesGeofences z
                WHERE z.deletedAt IS NULL 
                    AND z.idZones = '{0}'
                ORDER BY z.idPolygons, z.createdAt", idZones);

            return GenericRepository.QueryCustom<ZoneGeofenceDto>(query).ToList();
        }
        /// <summary>
        /// Returns the live task-management rows of one zone, in no set order.
        /// </summary>
        public List<ZoneTaskManagementDto> GetZoneTaskManagementListDtoByZone(Guid idZones)
        {
            string query = string.Format(@"
                SET DATEFORMAT ymd;
                SELECT z.*
                FROM ZonesTaskManagement z
                WHERE z.deletedAt IS NULL 
                    AND z.idZones = '{0}'", idZones);

            return GenericRepository.QueryCustom<ZoneTaskManagementDto>(query).ToList();
        }

        /// <summary>
        /// The join to Devices also drops links whose device is soft-deleted, not only links that
        /// are deleted themselves.
        /// </summary>
        public List<AccessZoneDeviceDto> GetAccessZoneDeviceListDtoByAccessZone(Guid idAccessZone)
        {
            string query = string.Format(@"
                SELECT azd.*
                FROM AccessZonesDevices azd
                JOIN Devices d ON azd.idDevices = d.idDevices
                WHERE azd.deletedAt IS NULL AND d.deletedAt IS NULL 
                AND azd.[idAccessZones] = '{0}'", idAccessZone);

            return GenericRepository.QueryCustom<AccessZoneDeviceDto>(query).ToList();
        }

        /// <summary>
        /// Returns one row per live user-role link, so a user with two roles appears twice. Users
        /// without a live role are left out.
        /// </summary>
        public List<UserWithRoleDto> GetUserWithRoleListDto()
        {
            var query = @"
                SET DATEFORMAT ymd;
                SELECT u.*, '' AS Split1, r.*
                FROM Users u
                JOIN UsersRoles ur ON u.idUsers = ur.idUsers
                JOIN Roles r ON ur.idRoles = r.idRoles
                WHERE u.deletedAt IS NULL AND ur.deletedAt IS NULL AND r.deletedAt IS NULL ";

            // Each row is cut at the Split1 marker column into a UserDto and a RoleDto, in the
            // order of the Type array.
            return GenericRepository.QueryMultipleObjects<UserWithRoleDto>(
                query,
                new Type[] { typeof(UserDto), typeof(RoleDto) },
                objects =>
                {
                    var user = (UserDto)objects[0];
                    var role = (RoleDto)objects[1];

                    return new UserWithRoleDto
                    {
                        User = user,
                        Role = role
                    };
                },
                 null,
                 "Split1"
                ).ToList();
        }
    }
}
