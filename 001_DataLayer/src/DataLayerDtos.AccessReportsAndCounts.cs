/*
 * Builds SQL Server batches for access reports, schedule lookups, highest numbers and dashboard
 * counts, runs each through GenericRepository, and returns a list of DTOs or one integer. Lists
 * and reports go through QueryCustom and are materialised with ToList. The highest-number and
 * count methods go through QueryScalar<int?> and turn a null result into 0. Id lists become IN
 * lists through SharedUtils.ListGuidToStringSql, and date windows become two second-precision
 * literals from SharedUtils.DateTimeToString, tested with an inclusive BETWEEN. Each method sends
 * one self-contained batch, so no call needs another to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils;
using DataLayer.Repositories;
using time.track.utils.ViewModels;

namespace DataLayer
{
    /// <summary>
    /// The queries that embed date literals start with SET DATEFORMAT ymd, so the 'yyyy-MM-dd
    /// HH:mm:ss' strings are read as year-month-day whatever the session language. A row with
    /// deletedAt set counts as deleted and is filtered out everywhere here.
    /// </summary>
    public partial class DataLayerDtos

    {
        /// <summary>
        /// Each sent e-mail is joined to its EmployeesAlerts row to reach the employee and alert
        /// ids. The employee filter is on ea.idEmployees, so the list holds employee ids, not
        /// EmployeesAlerts ids. The deletedAt filter is applied to AlertsEmail only.
        /// </summary>
        public List<AlertEmailViewModel> GetAlertEmailViewModelList(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // Only e-mails that were sent (dateSend set) are listed.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    ae.idAlertsEmail AS IdAlertsEmail,
                    ae.idEmployeesAlerts AS IdEmployeesAlerts,
                    ea.idEmployees AS IdEmployee,
                    ea.idAlerts AS IdAlerts,
                    ae.emailsToSend AS EmailsToSend,
                    ae.subjecToSend AS SubjecToSend,
                    ae.bodyToSend AS BodyToSend,
                    ae.attachPath AS AttachPath,
                    ae.dateSend AS DateSend
                FROM AlertsEmail ae
                INNER JOIN EmployeesAlerts ea ON ae.idEmployeesAlerts = ea.idEmployeesAlerts
                WHERE 
                    ae.deletedAt IS NULL 
                    AND ae.dateSend IS NOT NULL
                    AND ea.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND ae.dateSend BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY ae.dateSend";

            // ToList materialises the rows, so the caller gets a list it can count and index.
            return GenericRepository
                .QueryCustom<AlertEmailViewModel>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// Returns the highest live level in EmployeeSuperior, or 0 when no live row exists.
        /// </summary>
        public int GetMaxEmployeeSuperior()
        {
            string sqlStatement = "SELECT MAX(level) FROM EmployeeSuperior WHERE deletedAt IS NULL";
            // MAX over zero rows yields NULL. The int? type lets that come back as null, and ??
            // turns it into 0. With live levels 1, 2 and 4 the method returns 4.
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            return resultado ?? 0;
        }

        public int GetMaxEmployeeNumber()
        {
            // Soft-deleted employees are left out of MAX. With live numbers 5 and 7 and a deleted
            // employee numbered 9, the method returns 7, not 9.
            string sqlStatement = "SELECT MAX(number) FROM Employees WHERE deletedAt IS NULL";
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            // An empty or fully deleted Employees table gives 0.
            return resultado ?? 0;
        }

        public int GetMaxVisitorNumber()
        {
            // Same pattern as GetMaxEmployeeNumber, over Visitors. The interpolated string has no
            // holes, so it is a plain constant.
            string sqlStatement = $"SELECT MAX(number) FROM Visitors WHERE deletedAt IS NULL";
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            return resultado ?? 0;
        }

        /// <summary>
        /// Sorted by orderPath so callers get the path's devices in step order.
        /// </summary>
        public List<AuthenticationPathDeviceDto> GetAuthenticationPathDeviceListDtoByAuthenticationPath(Guid idAuthenticationPath)
        {
            // The Guid is written in its hyphenated text form inside quotes, and SQL Server
            // compares it with the uniqueidentifier column.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT a.*
                FROM AuthenticationPathDevices a
                WHERE a.deletedAt IS NULL 
                    AND a.idAuthenticationPath = '{idAuthenticationPath}'
                ORDER BY a.orderPath";

            return GenericRepository
                .QueryCustom<AuthenticationPathDeviceDto>(sqlStatement)
                .ToList();
        }

        public List<TimeZoneScheduleDto> GetTimeZoneScheduleListDtoByTimeZone(Guid idTimeZones)
        {
            // There is no ORDER BY, so rows come back in whatever order SQL Server picks. A caller
            // that needs an order must sort the list itself.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT a.*
                FROM TimeZonesSchedules a
                WHERE a.deletedAt IS NULL 
                    AND a.idTimeZones = '{idTimeZones}' ";

            return GenericRepository
                .QueryCustom<TimeZoneScheduleDto>(sqlStatement)
                .ToList();
        }

        public List<SportTeamClassSportClassDto> GetSportTeamClassSportClassListDtoBySportTeamClass(Guid idSportTeamClasses)
        {
            // Returns the live link rows of one sport team class. As with the time zone query, the
            // order of the rows is not fixed.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT a.*
                FROM SportTeamClassesSportClasses a
                WHERE a.deletedAt IS NULL 
                    AND a.idSportTeamClasses = '{idSportTeamClasses}' ";

            return GenericRepository
                .QueryCustom<SportTeamClassSportClassDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// option picks one of six lists: 0 and 1 are employees with and without a schedule, 2 and
        /// 3 visitors, 4 and 5 groups. All six return the same columns so they map to
        /// AccessScheduleConsultDto. The lists without a schedule fill Device and Schedule with ''
        /// and the dates with NULL, and groups use '0' as Code because they have no number.
        /// </summary>
        public List<AccessScheduleConsultDto> GetAccessScheduleConsultListDto(int option)
        {
            // The switch only chooses the SQL text. All six cases share the single query call at
            // the end of the method.
            string sqlStatement = string.Empty;

            switch (option)
            {
                // Each live schedule row gives one output row. An employee scheduled on two
                // devices appears twice, and rows are sorted by number, device name and start
                // date. Only enabled employees whose typeOfApproval is 0, 3 or 4 are kept, the
                // same set the count methods use.
                case 0: // Funcionários com agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT te.idTimeZonesEmployeesSchedules AS Id,
                       e.number AS Code,
                       e.name AS Name,
                       d.name AS Device,
                       t.name AS Schedule,
                       te.startDate,
                       te.endDate
                FROM TimeZonesEmployeesSchedules te
                INNER JOIN Employees e ON e.idEmployees = te.idEmployees
                INNER JOIN TimeZones t ON t.idTimeZones = te.idTimeZones
                INNER JOIN Devices d ON d.idDevices = te.idDevices
                WHERE e.deletedAt IS NULL
                  AND e.enable = 'true'
                  AND te.deletedAt IS NULL
                  AND t.deletedAt IS NULL
                  AND (e.typeOfApproval IN (0, 3, 4))
                ORDER BY e.number, d.name, te.startDate";
                        break;
                    }
                // An employee is listed when no live schedule row in TimeZonesEmployeesSchedules
                // points at them. A schedule row with deletedAt set does not count as a schedule.
                // The same enable and typeOfApproval rules as case 0 apply.
                case 1: // Funcionários sem agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS Id,
                       e.number AS Code,
                       e.name AS Name,
                       '' AS Device,
                       '' AS Schedule,
                       NULL AS startDate,
                       NULL AS endDate
                FROM Employees e
                WHERE e.deletedAt IS NULL
                  AND e.enable = 'true'
                  AND e.idEmployees NOT IN (
                      SELECT idEmployees FROM TimeZonesEmployeesSchedules WHERE deletedAt IS NULL
                  )
                  AND (e.typeOfApproval IN (0, 3, 4))
                ORDER BY e.number, e.name";
                        break;
                    }
                // Mirrors case 0 for visitors, with no enable or typeOfApproval test. It also
                // requires a live device, so a schedule on a soft-deleted device drops out of this
                // list.
                case 2: // Visitantes com agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT te.idTimeZonesVisitorsSchedules AS Id,
                       e.number AS Code,
                       e.name AS Name,
                       d.name AS Device,
                       t.name AS Schedule,
                       te.startDate,
                       te.endDate
                FROM TimeZonesVisitorsSchedules te
                INNER JOIN Visitors e ON e.idVisitors = te.idVisitors
                INNER JOIN TimeZones t ON t.idTimeZones = te.idTimeZones
                INNER JOIN Devices d ON d.idDevices = te.idDevices
                WHERE e.deletedAt IS NULL
                  AND te.deletedAt IS NULL
                  AND t.deletedAt IS NULL
                  AND d.deletedAt IS NULL
                ORDER BY e.number, d.name, te.startDate";
                        break;
                    }
                // Only visitors with active = 'true' and no live schedule row are listed. They are
                // sorted by name alone, so Code does not drive the order.
                case 3: // Visitantes sem agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idVisitors AS Id,
                       e.number AS Code,
                       e.name AS Name,
                       '' AS Device,
                       '' AS Schedule,
                       NULL AS startDate,
                       NULL AS endDate
                FROM Visitors e
                WHERE e.deletedAt IS NULL
                  AND e.active = 'true'
                  AND e.idVisitors NOT IN (
                      SELECT idVisitors FROM TimeZonesVisitorsSchedules WHERE deletedAt IS NULL
                  )
                ORDER BY e.name";
                        break;
                    }
                // Groups have no number column, so Code is the literal '0' and the rows sort by
                // group name, then device and start date.
                case 4: // Grupos com agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT te.idTimeZonesGroupsSchedules AS Id,
                       '0' AS Code,
                       g.name AS Name,
                       d.name AS Device,
                       t.name AS Schedule,
                       te.startDate,
                       te.endDate
                FROM TimeZonesGroupsSchedules te
                INNER JOIN Groups g ON g.idGroups = te.idGroups
                INNER JOIN TimeZones t ON t.idTimeZones = te.idTimeZones
                INNER JOIN Devices d ON d.idDevices = te.idDevices
                WHERE g.deletedAt IS NULL
                  AND te.deletedAt IS NULL
                  AND t.deletedAt IS NULL
                ORDER BY g.name, d.name, te.startDate";

                        break;
                    }
                // Lists live groups with no live row in TimeZonesGroupsSchedules, with the same
                // empty Device and Schedule and NULL dates as cases 1 and 3.
                case 5: // Grupos sem agendamento definido
                    {
                        sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT g.idGroups AS Id,
                       '0' AS Code,
                       g.name AS Name,
                       '' AS Device,
                       '' AS Schedule,
                       NULL AS startDate,
                       NULL AS endDate
                FROM Groups g
                WHERE g.deletedAt IS NULL
                  AND g.idGroups NOT IN (
                      SELECT idGroups FROM TimeZonesGroupsSchedules WHERE deletedAt IS NULL
                  )
                ORDER BY g.name";

                        break;
                    }
                default:
                    break;
            }

            // Whatever text the chosen case left in sqlStatement is sent here, and each case
            // returns the same seven columns under the same names.
            return GenericRepository
                .QueryCustom<AccessScheduleConsultDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// Movements with isAccessMoviment NULL count as access movements.
        /// </summary>
        public List<ReportAccessMovementsDto> GetReportAccessMovementsListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // Every join is an inner join. A movement drops out when its type, direction, device
            // or the employee's department has no matching row, and also when the employee has no
            // department. The window tests m.date with BETWEEN, so a movement stamped exactly at
            // endDate is included.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees, e.number, e.name, dep.name as DepartmentName, m.date, d.name as DeviceName, md.nameMovimentsDirection as MovimentDirection
                FROM Employees e
                INNER JOIN Moviments m ON m.idEmployee = e.idEmployees
                INNER JOIN MovimentsType mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON m.idMovimentsDirection = md.idMovimentsDirection
                INNER JOIN Devices d ON m.device = d.idDevices
                INNER JOIN department dep ON e.idDepartment = dep.idDepartment
                WHERE e.deletedAt IS NULL AND m.deletedAt IS NULL AND d.deletedAt IS NULL
                    AND e.idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                    AND m.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY m.date";

            return GenericRepository
                .QueryCustom<ReportAccessMovementsDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// Same rows and filters as GetReportAccessMovementsListDto, plus the device location and
        /// the movement type name.
        /// </summary>
        public List<ReportAccessEmployeeMovementsDto> GetReportAccessEmployeeMovementsListDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // The extra columns are d.location and mt.name, aliased MovimentsType. The rest of the
            // select list, the joins, filters and ordering match the report above.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees, e.number, e.name, dep.name as DepartmentName, m.date, d.name as DeviceName, md.nameMovimentsDirection as MovimentDirection, d.location, mt.name as MovimentsType
                FROM Employees e
                INNER JOIN Moviments m ON m.idEmployee = e.idEmployees
                INNER JOIN MovimentsType mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON m.idMovimentsDirection = md.idMovimentsDirection
                INNER JOIN Devices d ON m.device = d.idDevices
                INNER JOIN department dep ON e.idDepartment = dep.idDepartment
                WHERE e.deletedAt IS NULL AND m.deletedAt IS NULL AND d.deletedAt IS NULL
                    AND e.idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                    AND m.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY m.date";

            return GenericRepository
                .QueryCustom<ReportAccessEmployeeMovementsDto>(sqlStatement)
                .ToList();
        }

        public List<ReportAccessVisitorsMovementsDto> GetReportAccessVisitorsMovementsListDto(List<Guid> idVisitorsList, DateTime startDate, DateTime endDate)
        {
            // Reads MovimentsVisitors instead of Moviments. There is no isAccessMoviment test
            // here. Rows with ignored set to anything other than 0 are dropped. The window is
            // inclusive at both ends, as in the employee reports.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    v.idVisitors AS IdVisitors,
                    v.number AS Number,
                    v.name AS Name,
                    v.company AS Company,
                    mt.name AS MovimentsType,
                    md.nameMovimentsDirection AS MovimentDirection,
                    mv.infoString AS InfoString,
                    mv.date AS Date,
                    d.name AS DeviceName,
                    d.location AS Location
                FROM MovimentsVisitors mv
                INNER JOIN Visitors v ON mv.idVisitors = v.idVisitors
                INNER JOIN Devices d ON mv.device = d.idDevices
                INNER JOIN MovimentsType mt ON mv.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON mv.idMovimentsDirection = md.idMovimentsDirection
                WHERE mv.deletedAt IS NULL 
                  AND v.deletedAt IS NULL 
                  AND d.deletedAt IS NULL 
                  AND mv.ignored = 0
                  AND v.idVisitors IN ({SharedUtils.ListGuidToStringSql(idVisitorsList)})
                  AND mv.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY mv.date";

            return GenericRepository
                .QueryCustom<ReportAccessVisitorsMovementsDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// Filters on the device instead of the employee, so every employee with movements on those
        /// devices in the window is listed.
        /// </summary>
        public List<ReportAccessDeviceMovementsDto> GetReportAccessDeviceMovementsListDto(List<Guid> idDeviceList, DateTime startDate, DateTime endDate)
        {
            // Only the IN test moves from e.idEmployees to m.device. The joins still drop a
            // movement whose employee is deleted or has no department.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees, e.number, e.name, dep.name as DepartmentName, m.date, d.name as DeviceName, md.nameMovimentsDirection as MovimentDirection, d.location, mt.name as MovimentsType
                FROM Employees e
                INNER JOIN Moviments m ON m.idEmployee = e.idEmployees
                INNER JOIN MovimentsType mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON m.idMovimentsDirection = md.idMovimentsDirection
                INNER JOIN Devices d ON m.device = d.idDevices
                INNER JOIN department dep ON e.idDepartment = dep.idDepartment
                WHERE e.deletedAt IS NULL AND m.deletedAt IS NULL AND d.deletedAt IS NULL
                    AND m.device in ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                    AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                    AND m.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY m.date";

            return GenericRepository
                .QueryCustom<ReportAccessDeviceMovementsDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// filterOption 1 keeps only granted movements and 2 only denied ones. Any other value
        /// counts every access movement.
        /// </summary>
        public List<ReportAccessDeviceHourDto> GetReportAccessDeviceHourListDto(
    List<Guid> idDeviceList,
    DateTime startDate,
    DateTime endDate,
    int filterOption)
        {
            // The fragment is pasted into the CTE's WHERE clause after the date test. With
            // filterOption 1 it adds one equality on m.movimentType with the granted id. With 2 it
            // adds one with the denied id. Otherwise it stays empty and all types are counted.
            string filtroMovimento = "";
            if (filterOption == 1)
                filtroMovimento = $" AND m.movimentType = '{Oids.idMovimentsTypeAccessGranted}' ";
            else if (filterOption == 2)
                filtroMovimento = $" AND m.movimentType = '{Oids.idMovimentsTypeAccessDenied}' ";

            // The same IN list serves as the only device filter in the CTE.
            string devices = SharedUtils.ListGuidToStringSql(idDeviceList);
            // Both bounds are written to the whole second and used with BETWEEN, which includes
            // both ends. To cover all of the last day, endDate must carry its time, such as
            // 23:59:59. An endDate at 00:00:00 takes in only movements stamped exactly at
            // midnight.
            string inicio = SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss");
            string fim = SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss");

            // The CTE counts movements per device, calendar day and hour (0 to 23). The outer
            // select spreads those counts over Hour00 to Hour23, and ISNULL turns an hour with no
            // movements into 0 instead of NULL.
            string query = $@"
            SET DATEFORMAT ymd;

            WITH Base AS (
                SELECT 
                    d.idDevices,
                    d.name AS DeviceName,
                    CAST(m.date AS date) AS Dia,
                    DATEPART(HOUR, m.date) AS HourSlot,
                    COUNT(*) AS Qty
                FROM Moviments m
                INNER JOIN Devices d ON m.device = d.idDevices
                WHERE (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                  AND m.deletedAt IS NULL
                  AND d.deletedAt IS NULL
                  AND m.device IN ({devices})
                  AND m.date BETWEEN '{inicio}' AND '{fim}'
                  {filtroMovimento}
                GROUP BY d.idDevices, d.name, CAST(m.date AS date), DATEPART(HOUR, m.date)
            )
            SELECT 
                b.idDevices AS IdDevice,
                b.DeviceName,
                b.Dia AS Day,
                ISNULL(SUM(CASE WHEN HourSlot = 0 THEN Qty END),0) AS Hour00,
                ISNULL(SUM(CASE WHEN HourSlot = 1 THEN Qty END),0) AS Hour01,
                ISNULL(SUM(CASE WHEN HourSlot = 2 THEN Qty END),0) AS Hour02,
                ISNULL(SUM(CASE WHEN HourSlot = 3 THEN Qty END),0) AS Hour03,
                ISNULL(SUM(CASE WHEN HourSlot = 4 THEN Qty END),0) AS Hour04,
                ISNULL(SUM(CASE WHEN HourSlot = 5 THEN Qty END),0) AS Hour05,
                ISNULL(SUM(CASE WHEN HourSlot = 6 THEN Qty END),0) AS Hour06,
                ISNULL(SUM(CASE WHEN HourSlot = 7 THEN Qty END),0) AS Hour07,
                ISNULL(SUM(CASE WHEN HourSlot = 8 THEN Qty END),0) AS Hour08,
                ISNULL(SUM(CASE WHEN HourSlot = 9 THEN Qty END),0) AS Hour09,
                ISNULL(SUM(CASE WHEN HourSlot = 10 THEN Qty END),0) AS Hour10,
                ISNULL(SUM(CASE WHEN HourSlot = 11 THEN Qty END),0) AS Hour11,
                ISNULL(SUM(CASE WHEN HourSlot = 12 THEN Qty END),0) AS Hour12,
                ISNULL(SUM(CASE WHEN HourSlot = 13 THEN Qty END),0) AS Hour13,
                ISNULL(SUM(CASE WHEN HourSlot = 14 THEN Qty END),0) AS Hour14,
                ISNULL(SUM(CASE WHEN HourSlot = 15 THEN Qty END),0) AS Hour15,
                ISNULL(SUM(CASE WHEN HourSlot = 16 THEN Qty END),0) AS Hour16,
                ISNULL(SUM(CASE WHEN HourSlot = 17 THEN Qty END),0) AS Hour17,
                ISNULL(SUM(CASE WHEN HourSlot = 18 THEN Qty END),0) AS Hour18,
                ISNULL(SUM(CASE WHEN HourSlot = 19 THEN Qty END),0) AS Hour19,
                ISNULL(SUM(CASE WHEN HourSlot = 20 THEN Qty END),0) AS Hour20,
                ISNULL(SUM(CASE WHEN HourSlot = 21 THEN Qty END),0) AS Hour21,
                ISNULL(SUM(CASE WHEN HourSlot = 22 THEN Qty END),0) AS Hour22,
                ISNULL(SUM(CASE WHEN HourSlot = 23 THEN Qty END),0) AS Hour23,
                SUM(Qty) AS TotalDay
            FROM Base b
            GROUP BY b.idDevices, b.DeviceName, b.Dia

            ORDER BY DeviceName, Day;";

            // Example for one device on one day, with movements at 08:10, 08:40 and 14:05. The CTE
            // gives two rows, hour 8 with Qty 2 and hour 14 with Qty 1. The outer select turns
            // them into Hour08 = 2, Hour14 = 1, every other hour 0 and TotalDay = 3. A device with
            // no movements on a day gets no row for that day.
            return GenericRepository
                .QueryCustom<ReportAccessDeviceHourDto>(query)
                .ToList();
        }

        /// <summary>
        /// Both the employee and the device must be in their lists, and only granted access
        /// movements are kept. Rows are sorted by employee number, then by time.
        /// </summary>
        public List<ReportAccessEmployeeMovementsDto> GetReportAccessEmployeeMovementsListDto(
    List<Guid> idEmployeesList,
    DateTime startDate,
    DateTime endDate,
    List<Guid> idDeviceList)
        {
            // This overload takes a device list as well, and the call picks it by argument count.
            // Sorting by e.number first keeps each employee's movements together, in time order.
            string sqlStatement = $@"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees, e.number, e.name, dep.name as DepartmentName, m.date, d.name as DeviceName, md.nameMovimentsDirection as MovimentDirection, d.location, mt.name as MovimentsType
                FROM Employees e
                INNER JOIN Moviments m ON m.idEmployee = e.idEmployees
                INNER JOIN MovimentsType mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON m.idMovimentsDirection = md.idMovimentsDirection
                INNER JOIN Devices d ON m.device = d.idDevices
                INNER JOIN department dep ON e.idDepartment = dep.idDepartment
                WHERE e.deletedAt IS NULL AND m.deletedAt IS NULL AND d.deletedAt IS NULL
                    AND e.idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND d.idDevices in ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                    AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                    AND m.movimentType = '{Oids.idMovimentsTypeAccessGranted}'
                    AND m.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY e.number, m.date";

            return GenericRepository
                .QueryCustom<ReportAccessEmployeeMovementsDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// Lists the people still inside. For each person it finds the latest movement on the given
        /// devices within the window, and keeps it only if that movement has the fixed type and
        /// direction below.
        /// </summary>
        public List<ReportAccessEvacuationDto> GetReportAccessEvacuationListDto(
    List<Guid> idEmployeesList,
    DateTime startDate,
    DateTime endDate,
    List<Guid> idDeviceList,
    bool includeVisitors = false)
        {
            // --- QUERY PARA FUNCIONÁRIOS ---
            string sqlEmployees = $@"
                SELECT 
                    e.idEmployees AS IdEmployees,
                    e.number AS Number,
                    e.name AS Name,
                    dep.name AS DepartmentName,
                    mt.name AS type,
                    m.date AS Date,
                    d.name AS DeviceName
                FROM Employees e
                INNER JOIN Moviments m ON m.idEmployee = e.idEmployees
                INNER JOIN MovimentsType mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN MovimentsDirection md ON m.idMovimentsDirection = md.idMovimentsDirection
                INNER JOIN Devices d ON m.device = d.idDevices
                INNER JOIN Department dep ON e.idDepartment = dep.idDepartment
                WHERE e.deletedAt IS NULL 
                  AND m.deletedAt IS NULL 
                  AND d.deletedAt IS NULL
                  AND e.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                  AND d.idDevices IN ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                  AND (m.isAccessMoviment = 'True' OR m.isAccessMoviment IS NULL)
                  AND m.movimentType = '36fed3ea-aede-4fa4-b826-b2e647d372b4'
                  AND m.idMovimentsDirection = 'd4a7affe-5bb3-421f-a164-9165291a737f'
                  AND m.date = (
                      SELECT MAX(m2.date)
                      FROM Moviments m2
                      WHERE m2.idEmployee = m.idEmployee
                        AND m2.deletedAt IS NULL
                        AND m2.device IN ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                        AND m2.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                  )";

            // Neither sqlEmployees nor sqlVisitors has SET DATEFORMAT. The statement built below
            // adds it once, ahead of both, before any date literal is read. So the fragments
            // should not be run on their own.
            string sqlStatement;

            // In both fragments, the correlated MAX subquery finds a person's latest movement on
            // the listed devices within the window, of any type or direction. The outer filters
            // keep that row only when it also has the fixed type and direction. For example, with
            // 08:00 of that kind and 17:00 of another, the latest is 17:00, so the person is not
            // listed. If two matching movements share the latest timestamp, both rows come back.
            // The visitor fragment has no id-list filter, so every visitor on those devices is
            // considered.
            if (includeVisitors)
            {
                // --- QUERY PARA VISITANTES ---
                string sqlVisitors = $@"
                    SELECT 
                        v.idVisitors AS IdEmployees, -- mapeia para a mesma coluna
                        v.number AS Number,
                        v.name AS Name,
                        '' AS DepartmentName,
                        mt.name AS type,
                        mv.date AS Date,
                        d.name AS DeviceName
                    FROM Visitors v
                    INNER JOIN MovimentsVisitors mv ON mv.idVisitors = v.idVisitors
                    INNER JOIN Devices d ON mv.device = d.idDevices
                    INNER JOIN MovimentsType mt ON mv.movimentType = mt.idMovimentsType
                    INNER JOIN MovimentsDirection md ON mv.idMovimentsDirection = md.idMovimentsDirection
                    WHERE v.deletedAt IS NULL 
                      AND mv.deletedAt IS NULL 
                      AND d.deletedAt IS NULL
                      AND mv.ignored = 0
                      AND d.idDevices IN ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                      AND mv.movimentType = '36fed3ea-aede-4fa4-b826-b2e647d372b4'
                      AND mv.idMovimentsDirection = 'd4a7affe-5bb3-421f-a164-9165291a737f'
                      AND mv.date = (
                          SELECT MAX(mv2.date)
                          FROM MovimentsVisitors mv2
                          WHERE mv2.idVisitors = mv.idVisitors
                            AND mv2.deletedAt IS NULL
                            AND mv2.device IN ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                            AND mv2.date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'
                      )";

                // UNION ALL pairs columns by position, so the visitor select must keep the same
                // seven columns in the same order. Visitor ids land in IdEmployees and
                // DepartmentName is empty for them.
                sqlStatement = $@"
                    SET DATEFORMAT ymd;
                    {sqlEmployees}
                    UNION ALL
                    {sqlVisitors}
                    ORDER BY Number, Date";
            }
            else
            {
                // Without visitors, only the employee fragment is sorted, by number and then date.
                sqlStatement = $@"
                    SET DATEFORMAT ymd;
                    {sqlEmployees}
                    ORDER BY Number, Date";
            }

            // Each row is mapped to ReportAccessEvacuationDto. The type alias carries the movement
            // type name.
            return GenericRepository
                .QueryCustom<ReportAccessEvacuationDto>(sqlStatement)
                .ToList();
        }

        /// <summary>
        /// The employee whose id is Oids.idEmployee is never counted, even when enabled.
        /// </summary>
        public int GetEmployeesCount()
        {
            // There are no date literals here, so SET DATEFORMAT changes nothing. The batch counts
            // live, enabled employees with typeOfApproval 0, 3 or 4, minus the one fixed id.
            string sqlStatement = $"SET DATEFORMAT ymd SELECT COUNT(*) FROM Employees WHERE deletedAt IS NULL AND idEmployees <> '{Oids.idEmployee}' AND enable = 'True' AND typeOfApproval IN (0, 3, 4) ";
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            return resultado ?? 0;
        }

        /// <summary>
        /// Adds sent messages from AlertsSMS and ManualSMS.
        /// </summary>
        public int GetSmsCount()
        {
            // Each COUNT(*) returns a number even on an empty table, so the sum is never NULL.
            // Twelve sent alert messages and three sent manual ones give 15.
            string sqlStatement = @"SELECT (SELECT COUNT(*) FROM AlertsSMS WHERE deletedAt IS NULL AND dateSend IS NOT NULL) + (SELECT COUNT(*) FROM ManualSMS WHERE deletedAt IS NULL AND dateSend IS NOT NULL) as total";
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            return resultado ?? 0;
        }

        /// <summary>
        /// A user is counted only when linked to a live, enabled employee in the same
        /// typeOfApproval set.
        /// </summary>
        public int GetUsersCount()
        {
            // An inner join, so a user whose employee row is missing, deleted, disabled or outside
            // the typeOfApproval set is not counted. The user must also have active = 1.
            string sqlStatement = @"SET DATEFORMAT ymd
            SELECT COUNT(*)
            FROM Users as u
            JOIN Employees as e ON e.idEmployees = u.idEmployees
            WHERE  u.deletedAt IS NULL AND e.deletedAt IS NULL AND u.active = 1 
                AND e.enable = 'True' AND e.typeOfApproval IN (0, 3, 4) ";
            var resultado = GenericRepository.QueryScalar<int?>(sqlStatement);
            return resultado ?? 0;
        }
    }
}
