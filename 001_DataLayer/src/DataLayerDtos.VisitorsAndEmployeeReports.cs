/*
 * Reads visitors, employees, reports and schedule data by building SQL text with the arguments
 * written into it, then running it through GenericRepository. QueryCustom maps the rows to a DTO
 * or report view-model type and returns them as a list, and QueryScalar returns a single value.
 * The methods do not depend on each other and share no state here, so they can be called in any
 * order. Most queries skip soft-deleted rows with deletedAt IS NULL. Most also begin with SET
 * DATEFORMAT ymd so that dates written as yyyy-MM-dd are read as year, month, day. The methods
 * that take a list of employees return an empty list without querying when that list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.Repositories;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using time.track.utils.ReportViewModel;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Only requisitions that are not deleted and have no returnDate are matched.
        /// </summary>
        public List<ReturnCardDto> GetVisitorUnreturnedCard(string cardNumber)
        {
            // Trimming and removing carriage returns and line feeds makes a scanned value with
            // trailing line breaks still match. Doubling each single quote keeps the value inside
            // the SQL string literal, so " A12\r\n" becomes "A12" and "O'B" becomes "O''B", which
            // SQL reads back as O'B.
            string value = cardNumber.Trim().Replace("\n", "").Replace("\r", "").Replace("'", "''");

            // Both inner joins require a Visitors row. Because returnDate IS NULL is part of the
            // filter, ReturnDate in every result is the 1900-01-01 placeholder from ISNULL. The
            // same card can have several open requisitions, so more than one row may come back.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    v.idVisitors AS IdVisitor,
                    cReq.idVisitorCardRequisition AS IdVisitorCardRequisition,
                    v.number AS Number,
                    v.name AS Name,
                    v.company AS Company,
                    v.allowMasterAssociation AS AllowMasterAssociation,
                    v.master AS Master,
                    cReq.cardNumber AS CardNumber,
                    cReq.balance AS Balance,
                    cReq.requisitionDate AS RequisitionDate,
                    ISNULL(cReq.returnDate, '1900-01-01') AS ReturnDate,
                    ISNULL(cReq.expiringDate, '1900-01-01') AS ExpiringDate
                FROM VisitorCardRequisition cReq
                INNER JOIN Visitors v ON cReq.idVisitor = v.idVisitors
                WHERE cReq.deletedAt IS NULL
                  AND cReq.returnDate IS NULL
                  AND cReq.cardNumber = '{value}'";

            // Gives an empty list when the card has no open requisition.
            return GenericRepository.QueryCustom<ReturnCardDto>(sql).ToList();
        }

        /// <summary>
        /// Returns every undeleted VisitorsInDevice row for the visitor, as full rows mapped to
        /// VisitorInDeviceDto. Guid.Empty is not treated specially and simply matches no visitor.
        /// </summary>
        public List<VisitorInDeviceDto> GetVisitorInDeviceListDtoByVisitor(Guid idVisitor)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM VisitorsInDevice
                WHERE deletedAt IS NULL
                    AND idVisitors = '{idVisitor}' ";

            return GenericRepository.QueryCustom<VisitorInDeviceDto>(sql).ToList();
        }

        /// <summary>
        /// A list is returned rather than a single visitor, so if two undeleted visitors share a
        /// number, both come back.
        /// </summary>
        public List<VisitorDto> GetVisitorListDtoByNumber(int number)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Visitors
                WHERE deletedAt IS NULL
                    AND number = '{number}' ";

            return GenericRepository.QueryCustom<VisitorDto>(sql).ToList();
        }

        /// <summary>
        /// The next visitor is the one not deleted with the smallest number above currentNumber. The
        /// result is null when no higher number exists.
        /// </summary>
        public Guid? GetNextVisitorId(int currentNumber)
        {
            // TOP 1 with ascending order picks the nearest higher number, skipping deleted
            // visitors. With undeleted numbers 3, 7 and 9 and currentNumber 7, this gives the
            // visitor numbered 9. Gaps in the numbering are simply passed over.
            string sql = $@"
                SELECT TOP 1 idVisitors
                FROM Visitors
                WHERE deletedAt IS NULL AND number > {currentNumber}
                ORDER BY number ASC;";

            return GenericRepository.QueryScalar<Guid?>(sql);
        }

        /// <summary>
        /// The previous visitor is the one not deleted with the largest number below currentNumber.
        /// The result is null when no lower number exists.
        /// </summary>
        public Guid? GetPreviousVisitorId(int currentNumber)
        {
            // Descending order makes TOP 1 the nearest lower number. With numbers 3, 7 and 9 and
            // currentNumber 7, this gives the visitor numbered 3. With currentNumber 3, no row
            // matches.
            string sql = $@"
                SELECT TOP 1 idVisitors
                FROM Visitors
                WHERE deletedAt IS NULL AND number < {currentNumber}
                ORDER BY number DESC;";

            return GenericRepository.QueryScalar<Guid?>(sql);
        }

        /// <summary>
        /// Uses inner joins, so an employee with no undeleted salary row in that month, or with a
        /// deleted department, does not appear. Each returned row is one employee with the sum of
        /// their salary values for the month.
        /// </summary>
        public List<EmployeeSalaryReportViewModel> GetEmployeeSalaryReportViewModelList(List<Guid> idEmployeesList, DateTime date)
        {
            // An empty list returns early because an empty IN () list is not valid SQL.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeeSalaryReportViewModel>();
            }

            // Salary rows are summed per employee for the calendar month of date.
            var sql = $@"
            SET DATEFORMAT ymd;
            SELECT e.idEmployees, e.number, e.name, e.rhEmployeeNumber, e.idDepartment, d.name AS depName, SUM(es.value) AS total, '{date:yyyy-MM}' AS Date
            FROM EmployeesSalary es
            INNER JOIN Employees e ON es.idEmployees = e.idEmployees
            INNER JOIN Department d ON e.idDepartment = d.idDepartment
            WHERE es.deletedAt IS NULL AND e.deletedAt IS NULL AND d.deletedAt IS NULL 
                AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                AND YEAR(es.date) = {date.Year} AND MONTH(es.date) = {date.Month}
            GROUP BY e.idEmployees, e.number, e.name, e.idDepartment, d.name, e.rhEmployeeNumber
            ORDER BY e.number;";

            // For a date in March, the filter uses MONTH(es.date) = 3 with that year, and the Date
            // column reads as the text year-03 for every row, not a full date.
            return GenericRepository.QueryCustom<EmployeeSalaryReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// Returns contracts of the listed employees that end within the coming period up to date.
        /// An employee with several contracts ending in that window gets one row per contract, in
        /// end-date order.
        /// </summary>
        public List<EmployeesContractsReportViewModel> GetEmployeesContractsReportViewModelList(List<Guid> idEmployeesList, DateTime date)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeesContractsReportViewModel>();
            }

            // Only contracts whose endDate falls between the current time and date are returned.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT ec.idEmployee, e.number, e.name, e.rhEmployeeNumber, e.idDepartment, d.name AS Department, ec.endDate, c.name AS ContractName
                FROM EmployeeContract ec
                INNER JOIN Contracts c ON ec.idContract = c.idContract
                INNER JOIN Employees e ON ec.idEmployee = e.idEmployees
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL AND e.deletedAt IS NULL AND d.deletedAt IS NULL 
                    AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                    AND ec.endDate BETWEEN '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss", false)}' AND '{SharedUtils.DateTimeToString(date, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY e.number, ec.endDate;";

            // Both BETWEEN ends are inclusive. If date lies before the current time, the range is
            // empty and no rows come back.
            return GenericRepository.QueryCustom<EmployeesContractsReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// Builds one export row per listed employee, mixing direct columns with values from
        /// correlated subqueries. Several subqueries take the latest row: vacations from the newest
        /// VacationsResume year, the hours package balance from the newest year and month, and the
        /// contract, category and salary from the newest startDate or date. Every lookup table is
        /// inner-joined and must not be deleted, so an employee missing any of these references is
        /// left out.
        /// </summary>
        public List<EmployeesCustomExportReportViewModel> GetEmployeesCustomExport(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeesCustomExportReportViewModel>();
            }

            // Gender 0 gives the first label and any other value the second. maritalStatus 0 to 5
            // each get a label and other values get an empty string. Training minutes are shown as
            // four-digit hours and two-digit minutes, so 150 minutes reads 0002:30. ISNULL takes
            // the type of its first argument, so the empty-string fallback for ContractDate
            // becomes a datetime value instead of text.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name,
                       CASE WHEN e.gender = 0 THEN 'Masculino' ELSE 'Feminino' END AS Gender,
                       CASE WHEN e.maritalStatus = 0 THEN 'Solteiro' WHEN e.maritalStatus = 1 THEN 'Casado' WHEN e.maritalStatus = 2 THEN 'Divorciado' WHEN e.maritalStatus = 3 THEN 'Viúvo' WHEN e.maritalStatus = 4 THEN 'União de fato' WHEN e.maritalStatus = 5 THEN 'Separado' ELSE '' END AS MaritalStatus,
                       e.dateBirth AS DateBirth, e.joinDate AS JoinDate, e.rhEmployeeNumber AS RhEmployeeNumber,
                       d.name AS Department, e.identityTicket AS IdentityTicket, e.identityTicketDate AS IdentityTicketDate,
                       e.fiscalNumber AS FiscalNumber, e.socialSecurity AS SocialSecurity,
                       acaDegree.name AS AcademicDegreeName, nat.name AS NationalityName,
                       e.address AS Address, e.postalCode AS PostalCode, city1.name AS CityName,
                       e.companyMobilePhone AS CompanyMobilePhone, e.companyEmail AS CompanyEmail,
                       ISNULL((SELECT TOP(1)(total - used + older) FROM VacationsResume vr WHERE vr.deletedAt IS NULL AND vr.idEmployee = e.idEmployees ORDER BY vr.year DESC), 0) AS Vacations,
                       ISNULL((SELECT TOP(1)balance FROM HoursPackage hp WHERE hp.deletedAt IS NULL AND hp.idEmployee = e.idEmployees ORDER BY hp.year DESC, hp.month DESC), 0) AS HoursPackage,
                       ISNULL((SELECT RIGHT('0000' + CAST((SUM(t.numberOfHours) / 60) AS VARCHAR(8)), 4) + ':' + RIGHT('00' + CAST((SUM(t.numberOfHours) % 60) AS VARCHAR(2)), 2) FROM Training t WHERE t.deletedAt IS NULL AND t.idEmployee = e.idEmployees GROUP BY t.idEmployee), 0) AS Training,
                       ISNULL((SELECT TOP(1)c.name FROM EmployeeContract ec INNER JOIN Contracts c ON ec.idContract = c.idContract WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL AND ec.idEmployee = e.idEmployees ORDER BY ec.startDate DESC), '') AS ContractName,
                       ISNULL((SELECT TOP(1)ec.startDate FROM EmployeeContract ec WHERE ec.deletedAt IS NULL AND ec.idEmployee = e.idEmployees ORDER BY ec.startDate DESC), '') AS ContractDate,
                       ISNULL((SELECT TOP(1)c.name FROM EmployeeCareerFunction ec INNER JOIN CareerFunction c ON ec.idCareerFunction = c.idCareerFunction WHERE ec.deletedAt IS NULL AND c.deletedAt IS NULL AND ec.idEmployee = e.idEmployees ORDER BY ec.startDate DESC), '') AS Category,
                       ISNULL((SELECT TOP(1)es.value FROM EmployeesSalary es WHERE es.deletedAt IS NULL AND es.idEmployees = e.idEmployees ORDER BY es.date DESC), 0) AS Salary,
                       e.exitDate AS ExitDate
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                INNER JOIN [Profile] p ON e.idProfile = p.idProfile
                INNER JOIN City c ON e.identityTicketCity = c.idCity
                INNER JOIN Country country ON e.passportCountry = country.idCountry
                INNER JOIN Nationality nat ON e.nationality = nat.idNationality
                INNER JOIN City city1 ON e.city = city1.idCity
                INNER JOIN Country country1 ON e.country = country1.idCountry
                INNER JOIN AcademicDegree acaDegree ON e.idAcademicDegree = acaDegree.idAcademicDegree
                WHERE e.deletedAt IS NULL AND d.deletedAt IS NULL AND p.deletedAt IS NULL
                      AND c.deletedAt IS NULL AND country.deletedAt IS NULL AND nat.deletedAt IS NULL
                      AND city1.deletedAt IS NULL AND country1.deletedAt IS NULL AND acaDegree.deletedAt IS NULL
                      AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY e.number;";

            return GenericRepository.QueryCustom<EmployeesCustomExportReportViewModel>(sql).ToList();
        }

        public List<EmployeesDataChangedHistoricReportViewModel> GetEmployeesDataChanged(bool approved, bool deleted, string order)
        {
            // When deleted is false, the fragment ends in AND so it chains onto the employee
            // condition that follows. When deleted is true, the fragment is empty and the WHERE
            // clause starts directly with that condition, so soft-deleted change rows are
            // included.
            var deletedSqlPart = deleted ? "" : "edc.deletedAt IS NULL AND";
            // Only the keywords DESC and ASC ever reach the ORDER BY.
            var orderSqlPart = string.Equals(order?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";

            // Date shows updatedAt when it is set and createdAt otherwise, but rows are always
            // sorted by createdAt. NULLIF turns an empty user name into NULL so that ISNULL falls
            // back to the username.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT edc.idEmployeesDataChanged AS IdEmployeesDataChanged, e.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, d.name AS Department, edc.name AS NameField, edc.value AS Value, edc.oldValue AS OldValue, edc.approved AS Approved, ISNULL(edc.updatedAt, edc.createdAt) AS Date, ISNULL(NULLIF(u.name, ''), u.username) AS UserName
                FROM EmployeesDataChanged edc
                INNER JOIN Employees e ON e.idEmployees = edc.idEmployees
                INNER JOIN Department d ON d.idDepartment = e.idDepartment
                INNER JOIN Users u ON u.idUsers = edc.idUsers
                WHERE {deletedSqlPart}
                      e.deletedAt IS NULL AND d.deletedAt IS NULL AND u.deletedAt IS NULL
                      AND edc.approved = {SharedUtils.BoolToInt(approved)}
                ORDER BY edc.createdAt {orderSqlPart};";

            return GenericRepository.QueryCustom<EmployeesDataChangedHistoricReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// Both modes filter on the enable flag and on typeOfApproval values 0, 3 or 4 of the
        /// employee. With hasSuperior true, each undeleted link to a superior gives its own row, so
        /// an employee with two superiors appears twice. With hasSuperior false, only employees
        /// with no undeleted EmployeeSuperior link come back, with NumberSup '0' and NameSup empty.
        /// </summary>
        public List<EmployeesSuperiorReportViewModel> GetEmployeesSuperiorReportViewModelList(List<Guid> idEmployeesList, bool hasSuperior)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeesSuperiorReportViewModel>();
            }

            // The three interpolated fragments must be switched together: the select of e2 columns
            // only works when the joins that introduce es and e2 are present.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT e1.idEmployees AS IdEmployee, e1.number AS Number, e1.name AS Name, d.name AS Department, e1.rhEmployeeNumber AS RhEmployeeNumber, {(hasSuperior ? "e2.number" : "'0'")} AS NumberSup, {(hasSuperior ? "e2.name" : "''")} AS NameSup
                FROM Employees e1
                INNER JOIN Department d ON e1.idDepartment = d.idDepartment
                {(hasSuperior ? "INNER JOIN EmployeeSuperior es ON e1.idEmployees = es.idEmployees INNER JOIN Employees e2 ON e2.idEmployees = es.idEmployeesSuperior" : "")}
                WHERE e1.enable = 'True' AND (e1.typeOfApproval = 0 OR e1.typeOfApproval = 3 OR e1.typeOfApproval = 4) 
                    {(hasSuperior ? "AND es.deletedAt IS NULL" : "AND e1.idEmployees NOT IN (SELECT es.idEmployees FROM EmployeeSuperior es WHERE es.deletedAt IS NULL)")} 
                    AND e1.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY e1.number;";

            return GenericRepository.QueryCustom<EmployeesSuperiorReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// The enable and typeOfApproval filters are checked on the superior, not on the
        /// subordinate. A subordinate linked to two listed superiors appears once for each of them,
        /// and rows are ordered by the superior's number.
        /// </summary>
        public List<EmployeesSubordinateReportViewModel> GetEmployeesSubordinateReportViewModelList(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return new List<EmployeesSubordinateReportViewModel>();
            }

            // The list filters the superiors (e2): each row is a subordinate of one of them.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT e1.idEmployees AS IdEmployee, e1.number AS Number, e1.name AS Name, d.name AS Department, e1.rhEmployeeNumber AS RhEmployeeNumber, e2.number AS NumberSup, e2.name AS NameSup
                FROM Employees e1
                INNER JOIN Department d ON e1.idDepartment = d.idDepartment
                INNER JOIN EmployeeSuperior es ON e1.idEmployees = es.idEmployees
                INNER JOIN Employees e2 ON e2.idEmployees = es.idEmployeesSuperior
                WHERE e2.enable = 'True' AND (e2.typeOfApproval = 0 OR e2.typeOfApproval = 3 OR e2.typeOfApproval = 4) 
                AND es.deletedAt IS NULL
                AND e2.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY e2.number;";

            return GenericRepository.QueryCustom<EmployeesSubordinateReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// Only enabled, undeleted employees are listed, and their department row must exist. The
        /// password flag is 1 only when the password is neither NULL nor an empty string.
        /// </summary>
        public List<RegisterEmployeesReportViewModel> GetRegisterEmployeesReport(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || idEmployeesList.Count == 0)
            {
                return new List<RegisterEmployeesReportViewModel>();
            }

            // Each biometric or credential column is 1 when at least one undeleted row exists.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, d.name AS NameDepartment, e.rhEmployeeNumber AS RhEmployeeNumber,
                       CASE WHEN e.password IS NOT NULL AND e.password <> '' THEN 1 ELSE 0 END AS Password,
                       CASE WHEN EXISTS (SELECT 1 FROM EmployeesRfidCards r WHERE r.idEmployees = e.idEmployees AND r.deletedAt IS NULL) THEN 1 ELSE 0 END AS Card,
                       CASE WHEN EXISTS (SELECT 1 FROM EmployeesFingerPrint f WHERE f.idEmployees = e.idEmployees AND f.deletedAt IS NULL) THEN 1 ELSE 0 END AS FingerPrint,
                       CASE WHEN EXISTS (SELECT 1 FROM EmployeesFace fa WHERE fa.idEmployees = e.idEmployees AND fa.deletedAt IS NULL) THEN 1 ELSE 0 END AS Face,
                       CASE WHEN EXISTS (SELECT 1 FROM EmployeesFaceVisibleLight fv WHERE fv.idEmployees = e.idEmployees AND fv.deletedAt IS NULL) THEN 1 ELSE 0 END AS FaceVisibleLight,
                       CASE WHEN EXISTS (SELECT 1 FROM EmployeesBioPhoto b WHERE b.idEmployees = e.idEmployees AND b.deletedAt IS NULL) THEN 1 ELSE 0 END AS BioPhoto,
                       CASE WHEN EXISTS (SELECT 1 FROM Palm p WHERE p.idEmployees = e.idEmployees AND p.deletedAt IS NULL) THEN 1 ELSE 0 END AS Palm
                FROM Employees e
                INNER JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE e.deletedAt IS NULL 
                      AND e.enable = 'True'
                      AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                ORDER BY e.number;";

            return GenericRepository.QueryCustom<RegisterEmployeesReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// The comma-separated FROM list with equality conditions in WHERE acts as an inner join.
        /// Employees with no undeleted training in that year do not appear. year is written into
        /// the query as an integer and compared with YEAR(t.dateTraining).
        /// </summary>
        public List<TrainingReportViewModel> GetTrainingAccumulatedByYear(List<Guid> idEmployeesList, int year)
        {
            if (idEmployeesList == null || idEmployeesList.Count == 0)
            {
                return new List<TrainingReportViewModel>();
            }

            // Minutes are summed per employee over the calendar year of dateTraining and shown as
            // hh:mm (two digits of hours at least), so 150 minutes gives "02:30" and 6000 "100:00".
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, d.name AS DepName, e.rhEmployeeNumber AS RhEmployeeNumber,
                       CASE WHEN SUM(t.numberOfHours) < 600 THEN '0' ELSE '' END + CAST(SUM(t.numberOfHours) / 60 AS VARCHAR(10)) + ':' + RIGHT('0' + CAST(SUM(t.numberOfHours) % 60 AS VARCHAR(2)), 2) AS TotalStr
                FROM Training t, Employees e, Department d
                WHERE t.deletedAt IS NULL AND e.deletedAt IS NULL AND d.deletedAt IS NULL
                      AND t.idEmployee = e.idEmployees AND e.idDepartment = d.idDepartment
                      AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                      AND YEAR(t.dateTraining) = {year}
                GROUP BY e.idEmployees, e.number, e.name, e.idDepartment, d.name, e.rhEmployeeNumber
                ORDER BY e.number;";

            return GenericRepository.QueryCustom<TrainingReportViewModel>(sql).ToList();
        }

        /// <summary>
        /// Looks at WorkResume rows for the employee whose date falls between midnight of the given
        /// day and the end-of-day value from SharedUtils.GetEndDay. The time of day in date does
        /// not matter because date.Date is used for both ends.
        /// </summary>
        public bool CheckIfDayIsLocked(Guid idEmployees, DateTime date)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT closed 
                FROM WorkResume 
                WHERE deletedAt IS NULL 
                AND idEmployee = '{idEmployees}' 
                AND date BETWEEN '{SharedUtils.DateTimeToString(date.Date, "yyyy-MM-dd HH:mm:ss")}' 
                AND '{SharedUtils.DateTimeToString(SharedUtils.GetEndDay(date.Date), "yyyy-MM-dd HH:mm:ss")}'";

            // When QueryScalar yields null, as for a NULL closed value, the day counts as not
            // locked.
            return GenericRepository.QueryScalar<bool?>(sql) ?? false;
        }

        /// <summary>
        /// Same lookup as CheckIfDayIsLocked, but reads the separate closedToEmployees flag. A day
        /// can therefore be locked in one sense and open in the other.
        /// </summary>
        public bool CheckIfDayIsLockedToEmployees(Guid idEmployees, DateTime date)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT closedToEmployees 
                FROM WorkResume 
                WHERE deletedAt IS NULL 
                AND idEmployee = '{idEmployees}' 
                AND date BETWEEN '{SharedUtils.DateTimeToString(date.Date, "yyyy-MM-dd HH:mm:ss")}' 
                AND '{SharedUtils.DateTimeToString(SharedUtils.GetEndDay(date.Date), "yyyy-MM-dd HH:mm:ss")}'";

            // When the result is null, the day counts as not locked for employees.
            return GenericRepository.QueryScalar<bool?>(sql) ?? false;
        }

        /// <summary>
        /// Employees with any movement where done = 0 are left out.
        /// </summary>
        public List<EmployeeDto> GetEmployeesBySectorAvailable(List<Guid> listDepartments, Guid idEmployees)
        {
            // The filters are only appended when given. A null or empty department list adds no
            // department filter, and Guid.Empty adds no employee filter, so with both unset every
            // available employee comes back.
            var sectorSqlPart = string.Empty;
            if (listDepartments != null && listDepartments.Count > 0)
            {
                sectorSqlPart += $" AND idDepartment IN ({SharedUtils.ListGuidToStringSql(listDepartments)})";
            }

            if (idEmployees != Guid.Empty)
            {
                sectorSqlPart += $" AND idEmployees = '{idEmployees}'";
            }

            // The employee whose id is Oids.idEmployee is always excluded. The subquery is
            // correlated on e.idEmployees, so each employee is checked only against their own task
            // movements.
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Employees e
                WHERE 
                    deletedAt IS NULL
                    AND idEmployees <> '{Oids.idEmployee}'
                    AND enable = 'True'
                    AND typeOfApproval IN (0, 3, 4)
                    AND idEmployees NOT IN (
                        SELECT idEmployees 
                        FROM TaskManagementEmployeesOrMachinesMovements t 
                        WHERE t.deletedAt IS NULL 
                        AND t.idEmployees = e.idEmployees 
                        AND t.done = 0
                    )
                    {sectorSqlPart}
                ORDER BY number";

            return GenericRepository.QueryCustom<EmployeeDto>(sql).ToList();
        }

        /// <summary>
        /// Full rows of the service's undeleted schedules. This table's key column is
        /// id_ScalesServices.
        /// </summary>
        public List<ScaleServiceScheduleDto> GetScaleServiceScheduleListDtoByScaleService(Guid IdScalesServices)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM ScalesServicesSchedules
                WHERE deletedAt IS NULL AND id_ScalesServices = '{IdScalesServices}'";

            return GenericRepository.QueryCustom<ScaleServiceScheduleDto>(sql).ToList();
        }

        /// <summary>
        /// The rules table names this column idScalesServices, unlike the schedule and employee
        /// tables, which use id_ScalesServices.
        /// </summary>
        public List<ScaleServiceRuleDto> GetScaleServiceRuleListDtoByScaleService(Guid IdScalesServices)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM ScalesServicesRules
                WHERE deletedAt IS NULL AND idScalesServices = '{IdScalesServices}'";

            return GenericRepository.QueryCustom<ScaleServiceRuleDto>(sql).ToList();
        }

        /// <summary>
        /// Full rows of the employee assignments to the scale service. This table uses the same
        /// id_ScalesServices column name as the schedules table.
        /// </summary>
        public List<EmployeeScaleServiceDto> GetEmployeeScaleServiceListDtoByScaleService(Guid IdScalesServices)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeesScalesServices
                WHERE deletedAt IS NULL AND id_ScalesServices = '{IdScalesServices}'";

            return GenericRepository.QueryCustom<EmployeeScaleServiceDto>(sql).ToList();
        }

        /// <summary>
        /// idEmployeesList must not be null, because Count is read directly. An empty list returns
        /// early, since an empty IN () list is not valid SQL.
        /// </summary>
        public List<ScaleDto> GetScaleListDtoByEmployeeScaleService(List<Guid> idEmployeesList, Guid IdScalesServices)
        {
            if (idEmployeesList.Count == 0)
            {
                return new List<ScaleDto>();
            }

            // Returns the Scale rows of the listed employees within the given scale service. This
            // table names the column id_scalesServices.
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Scale
                WHERE deletedAt IS NULL
                AND id_scalesServices = '{IdScalesServices}'
                AND idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})";

            return GenericRepository.QueryCustom<ScaleDto>(sql).ToList();
        }

        /// <summary>
        /// idEmployeesList must not be null, because Count is read directly. Every undeleted
        /// month-balance row of each listed employee is returned, across all months and years.
        /// </summary>
        public List<EmployeeMonthBalanceDto> GetEmployeeMonthBalanceListDtoByEmployees(List<Guid> idEmployeesList)
        {
            if (idEmployeesList.Count == 0)
            {
                return new List<EmployeeMonthBalanceDto>();
            }

            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeesMonthBalance
                WHERE deletedAt IS NULL
                AND idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)});";

            return GenericRepository.QueryCustom<EmployeeMonthBalanceDto>(sql).ToList();
        }

        /// <summary>
        /// Selects one employee's balance rows for a single month and year. It returns a list, so
        /// several undeleted rows for the same month all come back.
        /// </summary>
        public List<EmployeeMonthBalanceDto> GetEmployeeMonthBalanceListDtoByEmployee(Guid idEmployee, int month, int year)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeesMonthBalance
                WHERE deletedAt IS NULL
                AND idEmployees = '{idEmployee}'
                AND month = '{month}' AND year = '{year}';";

            return GenericRepository.QueryCustom<EmployeeMonthBalanceDto>(sql).ToList();
        }

        /// <summary>
        /// Adds up numberOfHoursCompensation from the service's schedules for each Scale day the
        /// employee has in the service between startDate and endDate, both ends inclusive. The join
        /// matches both the service and the schedule id, so a schedule is counted once per matching
        /// Scale row. For example, a schedule worth 2 hours that falls on three scale days in range
        /// gives 6.
        /// </summary>
        public int GetNumberOfHoursCompensation(Guid idScalesServices, Guid idEmployees, DateTime startDate, DateTime endDate)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    SUM(sss.numberOfHoursCompensation)
                FROM ScalesServicesSchedules sss
                INNER JOIN Scale s 
                    ON sss.id_ScalesServices = s.id_scalesServices 
                   AND sss.idSchedules = s.idSchedules
                WHERE sss.deletedAt IS NULL
                  AND s.deletedAt IS NULL
                  AND s.id_scalesServices = '{idScalesServices}'
                  AND s.idEmployees = '{idEmployees}'
                  AND s.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}';
            ";

            // SUM over no rows gives NULL, and ?? 0 turns that into 0 when no scale day matches.
            return GenericRepository.QueryScalar<int?>(sql) ?? 0;
        }
    }
}
