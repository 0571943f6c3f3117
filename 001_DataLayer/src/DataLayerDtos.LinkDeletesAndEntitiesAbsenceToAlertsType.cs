/*
 * Soft-deletes rows that belong to an employee, visitor, group, time zone, country or warning
 * document by building SQL text. It also wraps GenericRepository in create, read, update and
 * delete calls for absence, academic degree, access, alarm and alert records. Every Delete...By...
 * method follows one pattern: a shared FROM/WHERE fragment limited to rows whose deletedAt is
 * still NULL, an UPDATE that stamps deletedAt with the current time, and a SELECT over the same
 * fragment. Both strings, the id column name and the table name go to
 * GenericRepository.UpdateDeleteCustom, and its bool result is returned unchanged. The schedule
 * variants add a date-overlap test, and the device-based ones add an optional door filter. No
 * state is kept here; each call builds fresh query text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.Repositories;
using System.Dynamic;
using System.Data.SqlClient;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Each Delete...By... method below soft-deletes by stamping deletedAt rather than removing
        /// rows.
        /// </summary>
        public bool DeleteEmployeeFaceVisibleLightPhotoByEmployee(Guid idEmployee)
        {
            // The fragment is written once and reused by both the UPDATE and the SELECT, so the
            // two statements always use the same filter. The deletedAt IS NULL test skips rows
            // that are already stamped, so their first deletion time is kept and a second call for
            // the same employee matches nothing new.
            var queryFrom = $@"
                FROM EmployeesFaceVisibleLight as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            // SET DATEFORMAT ymd makes SQL Server read the string literal as year-month-day, which
            // matches the "yyyy-MM-dd HH:mm:ss" text produced here. Without it, a server using
            // another session date format could misread or reject the value.
            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            // This SELECT uses the same FROM/WHERE text as the UPDATE, so it returns full rows for
            // the same set of records the UPDATE addresses when each statement runs.
            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            // UpdateDeleteCustom receives the id column and table name together with the two
            // queries; whatever it does with them, this method only passes its bool result
            // through.
            return GenericRepository.UpdateDeleteCustom(queryDelete, "idEmployeesFaceVisibleLight", "EmployeesFaceVisibleLight", querySelectIds);
        }

        /// <summary>
        /// Same pattern as the photo method above, applied to the Palm table and matched on its
        /// idEmployees column.
        /// </summary>
        public bool DeletePalmByEmployee(Guid idEmployee)
        {
            var queryFrom = $@"
                FROM Palm as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idPalm", "Palm", querySelectIds);
        }

        /// <summary>
        /// This table keys the employee as idEmployee (singular), unlike the idEmployees column
        /// used by the photo and palm tables. Copying a fragment from one method to another without
        /// changing the column name would make the query fail.
        /// </summary>
        public bool DeleteHourPackageByEmployee(Guid idEmployee)
        {
            var queryFrom = $@"
                FROM HoursPackage as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployee = '{idEmployee}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idHoursPackage", "HoursPackage", querySelectIds);
        }

        /// <summary>
        /// Same as the hours package method, with the same singular idEmployee column, applied to
        /// HoursPackageResume.
        /// </summary>
        public bool DeleteHourPackageResumeByEmployee(Guid idEmployee)
        {
            var queryFrom = $@"
                FROM HoursPackageResume as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployee = '{idEmployee}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idHoursPackageResume", "HoursPackageResume", querySelectIds);
        }

        /// <summary>
        /// Worked example with a request range of day 10 to day 20. A schedule from day 12 to 18
        /// matches the first branch. A schedule from day 5 to 12 matches the second, because day 10
        /// falls inside it. A schedule from day 15 to 25 matches the third. A schedule from day 5
        /// to 25 also matches the second. A schedule from day 1 to 9 matches none. BETWEEN is
        /// inclusive, so a schedule from day 1 to 10 still matches.
        /// </summary>
        public bool DeleteTimeZoneEmployeeScheduleByEmployeeAndTimeZone(Guid idEmployee, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            // The three OR branches match every schedule that touches [startDate, endDate]: rows
            // wholly inside it, rows containing startDate, and rows containing endDate.
            var queryFrom = $@"
                FROM TimeZonesEmployeesSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idEmployees = '{idEmployee}' AND ud.idTimeZones = '{idTimeZones}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                );";

            // A single timestamp literal is written into the statement, so every row matched by
            // this call gets the same deletedAt value.
            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesEmployeesSchedules", "TimeZonesEmployeesSchedules", querySelectIds);
        }

        /// <summary>
        /// Group counterpart of the employee/time zone method. It uses the same three-branch
        /// overlap test, with both idGroups and idTimeZones required to match.
        /// </summary>
        public bool DeleteTimeZoneGroupScheduleByGroupAndTimeZones(Guid idGroups, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            var queryFrom = $@"
                FROM TimeZonesGroupsSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idGroups = '{idGroups}' AND ud.idTimeZones = '{idTimeZones}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                );";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesGroupsSchedules", "TimeZonesGroupsSchedules", querySelectIds);
        }

        /// <summary>
        /// Visitor counterpart. Rows must match both idVisitors and idTimeZones, and overlap
        /// [startDate, endDate] by the same three-branch rule.
        /// </summary>
        public bool DeleteTimeZoneVisitorScheduleByVisitorAndTimeZone(Guid idVisitors, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            var queryFrom = $@"
                FROM TimeZonesVisitorsSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idVisitors = '{idVisitors}' AND ud.idTimeZones = '{idTimeZones}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                );";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesVisitorsSchedules", "TimeZonesVisitorsSchedules", querySelectIds);
        }

        /// <summary>
        /// Like the time zone variant, but rows are selected by idDevices instead of idTimeZones.
        /// doorsInbio can further narrow the match to specific doors.
        /// </summary>
        public bool DeleteTimeZoneEmployeeScheduleByEmployeeAndDevice(Guid idEmployee, Guid idDevices, DateTime startDate, DateTime endDate, int doorsInbio)
        {
            // The default empty string adds nothing to the WHERE clause, so without a door filter
            // every overlapping row for this employee and device is stamped.
            string queryDoors = "";
            // The door filter is only added for a positive value; for zero or a negative number
            // all doors are included.
            if (doorsInbio > 0)
            {
                // The text returned by GetDoorsInbioToQuery is placed inside IN (...) as it is, so
                // it must be a valid comma-separated value list. The column is left unaliased,
                // which works because only the single aliased table is in scope.
                queryDoors = $"AND doorsInBio in ({time.track.logic.Utils.SharedUtils.GetDoorsInbioToQuery(doorsInbio)})";
            }
            // queryDoors is placed after the closing parenthesis of the overlap test and before
            // the semicolon. This way it is ANDed with all earlier conditions. Putting it after
            // the semicolon would cut it off from the WHERE clause.
            var queryFrom = $@"
                FROM TimeZonesEmployeesSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idEmployees = '{idEmployee}' AND ud.idDevices = '{idDevices}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                ) {queryDoors};";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesEmployeesSchedules", "TimeZonesEmployeesSchedules", querySelectIds);
        }

        /// <summary>
        /// Group and device counterpart. The door filter follows the same rule: positive values
        /// narrow by doorsInBio, anything else leaves it out.
        /// </summary>
        public bool DeleteTimeZoneGroupScheduleByGroupAndDevice(Guid idGroups, Guid idDevices, DateTime startDate, DateTime endDate, int doorsInbio)
        {
            string queryDoors = "";
            if (doorsInbio > 0)
            {
                queryDoors = $"AND doorsInBio in ({time.track.logic.Utils.SharedUtils.GetDoorsInbioToQuery(doorsInbio)})";
            }
            var queryFrom = $@"
                FROM TimeZonesGroupsSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idGroups = '{idGroups}' AND ud.idDevices = '{idDevices}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                ) {queryDoors};";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesGroupsSchedules", "TimeZonesGroupsSchedules", querySelectIds);
        }

        /// <summary>
        /// Visitor and device counterpart, with the same overlap test and the same optional door
        /// filter.
        /// </summary>
        public bool DeleteTimeZoneVisitorScheduleByVisitorAndDevice(Guid idVisitors, Guid idDevices, DateTime startDate, DateTime endDate, int doorsInbio)
        {
            string queryDoors = "";
            if (doorsInbio > 0)
            {
                queryDoors = $"AND doorsInBio in ({time.track.logic.Utils.SharedUtils.GetDoorsInbioToQuery(doorsInbio)})";
            }
            var queryFrom = $@"
                FROM TimeZonesVisitorsSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idVisitors = '{idVisitors}' AND ud.idDevices = '{idDevices}'  
                AND ( (ud.startDate >= '{SharedUtils.DateTimeToString(startDate)}' AND ud.endDate <= '{SharedUtils.DateTimeToString(endDate)}')
                    OR
                    ('{SharedUtils.DateTimeToString(startDate)}' BETWEEN ud.startDate AND ud.endDate)
                    OR
                    ('{SharedUtils.DateTimeToString(endDate)}' BETWEEN ud.startDate AND ud.endDate)
                ) {queryDoors};";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesVisitorsSchedules", "TimeZonesVisitorsSchedules", querySelectIds);
        }

        /// <summary>
        /// Only rows dated on or after fromDate are stamped. With fromDate at day 10, a row dated
        /// day 9 is left active and rows dated day 10 and later are soft-deleted.
        /// </summary>
        public bool DeleteGroupAccessScheduleByTimeZone(Guid idTimeZones, DateTime fromDate)
        {
            var queryFrom = $@"
                FROM GroupsAccessSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idTimeZones = '{idTimeZones}' AND ud.date >= '{SharedUtils.DateTimeToString(fromDate)}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idGroupsAccessSchedules", "GroupsAccessSchedules", querySelectIds);
        }

        /// <summary>
        /// Despite the method name, the filter uses only idEmployees; every active access schedule
        /// row for that employee is stamped, whatever its time zone.
        /// </summary>
        public bool DeleteEmployeeAccessScheduleByTimeZone(Guid idEmployees)
        {
            var queryFrom = $@"
                FROM EmployeesAccessSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idEmployees = '{idEmployees}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idEmployeesAccessSchedules", "EmployeesAccessSchedules", querySelectIds);
        }

        /// <summary>
        /// Stamps every active door link for the given visitor.
        /// </summary>
        public bool DeleteVisitorDoorByVisitor(Guid idVisitor)
        {
            var queryFrom = $@"
                FROM VisitorsDoors as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idVisitors = '{idVisitor}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idVisitorsDoors", "VisitorsDoors", querySelectIds);
        }

        /// <summary>
        /// Matches on idVisitorsUnder only, so only association rows where this visitor appears in
        /// that column are stamped.
        /// </summary>
        public bool DeleteVisitorAssociationByVisitor(Guid idVisitor)
        {
            var queryFrom = $@"
                FROM VisitorsAssociations as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idVisitorsUnder = '{idVisitor}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idVisitorsAssociations", "VisitorsAssociations", querySelectIds);
        }

        /// <summary>
        /// Stamps every active extra-hour type row linked to the given country.
        /// </summary>
        public bool DeleteTypeExtraHourByCountry(Guid idCountry)
        {
            var queryFrom = $@"
                FROM TypeExtraHoursByCountry as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idCountry = '{idCountry}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTypeExtraHoursByCountry", "TypeExtraHoursByCountry", querySelectIds);
        }

        /// <summary>
        /// Stamps every active employee link of the given warning document, using the
        /// idWarningsDocuments filter column.
        /// </summary>
        public bool DeleteWarningDocumentEmployeeDtoByWarningDocument(Guid idWarningsDocuments)
        {
            var queryFrom = $@"
                FROM WarningsDocumentsEmployees as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idWarningsDocuments = '{idWarningsDocuments}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idWarningsDocuments", "WarningsDocumentsEmployees", querySelectIds);
        }

        #region Tablas agrupadas por SP

        #region AbsenceService

        /// <summary>
        /// The repository result is turned into a List with ToList, so the caller gets a list it
        /// can count and index.
        /// </summary>
        public List<AbsenceDto> GetAllAbsenceDto()
        {
            return GenericRepository.GetAll<AbsenceDto>().ToList();
        }

        public AbsenceDto GetAbsenceDto(Guid id)
        {
            return GenericRepository.Get<AbsenceDto>(id);
        }

        /// <summary>
        /// Insert is handed the dto as given; no timestamps are set here before the insert.
        /// </summary>
        public bool AddAbsenceDto(AbsenceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        /// <summary>
        /// UpdatedAt is set to local DateTime.Now on the caller's own object before the update, so
        /// the caller sees the new value after the call returns.
        /// </summary>
        public bool UpdateAbsenceDto(AbsenceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        /// <summary>
        /// Removal is done by id through GenericRepository.Delete, not by the deletedAt UPDATE text
        /// built in the methods above.
        /// </summary>
        public bool DeleteAbsenceDto(Guid id)
        {
            return GenericRepository.Delete<AbsenceDto>(id);
        }

        #endregion

        #region AbsencesJustificationService

        /// <summary>
        /// Plain wrappers with the same shape as the absence ones; GetAll is called without
        /// arguments.
        /// </summary>
        public List<AbsencesJustificationDto> GetAllAbsencesJustificationDto()
        {
            return GenericRepository.GetAll<AbsencesJustificationDto>().ToList();
        }

        public AbsencesJustificationDto GetAbsencesJustificationDto(Guid id)
        {
            return GenericRepository.Get<AbsencesJustificationDto>(id);
        }

        public bool AddAbsencesJustificationDto(AbsencesJustificationDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAbsencesJustificationDto(AbsencesJustificationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAbsencesJustificationDto(Guid id)
        {
            return GenericRepository.Delete<AbsencesJustificationDto>(id);
        }

        #endregion

        #region AcademicDegreeService

        /// <summary>
        /// Unlike the absence wrappers, GetAll receives "name" here; calls without it use the
        /// repository's defaults.
        /// </summary>
        public List<AcademicDegreeDto> GetAllAcademicDegreeDto()
        {
            return GenericRepository.GetAll<AcademicDegreeDto>("name").ToList();
        }

        public AcademicDegreeDto GetAcademicDegreeDto(Guid id)
        {
            return GenericRepository.Get<AcademicDegreeDto>(id);
        }

        public bool AddAcademicDegreeDto(AcademicDegreeDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        /// <summary>
        /// Same rule as the other Update wrappers: the caller's dto gets UpdatedAt set to local
        /// time before it is passed to Update.
        /// </summary>
        public bool UpdateAcademicDegreeDto(AcademicDegreeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAcademicDegreeDto(Guid id)
        {
            return GenericRepository.Delete<AcademicDegreeDto>(id);
        }

        #endregion

        #region AccessScheduleService

        /// <summary>
        /// When onlyEnable is true, the fragment "AND enable = 1" is passed as the third argument.
        /// When it is false, an empty string is passed and no extra condition is added. The
        /// fragment begins with AND, so it is written to be appended after existing conditions.
        /// </summary>
        public List<AccessScheduleDto> GetAllAccessScheduleDto(bool onlyEnable = false)
        {
            return GenericRepository.GetAll<AccessScheduleDto>("name", true, (onlyEnable ? "AND enable = 1" : "")).ToList();
        }

        public AccessScheduleDto GetAccessScheduleDto(Guid id)
        {
            return GenericRepository.Get<AccessScheduleDto>(id);
        }

        public bool AddAccessScheduleDto(AccessScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAccessScheduleDto(AccessScheduleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAccessScheduleDto(Guid id)
        {
            return GenericRepository.Delete<AccessScheduleDto>(id);
        }

        #endregion

        #region AccessZoneService

        /// <summary>
        /// Same onlyEnable handling as the access schedule list: true adds "AND enable = 1", false
        /// adds nothing.
        /// </summary>
        public List<AccessZoneDto> GetAllAccessZoneDto(bool onlyEnable = false)
        {
            return GenericRepository.GetAll<AccessZoneDto>("name", true, (onlyEnable ? "AND enable = 1" : "")).ToList();
        }

        public AccessZoneDto GetAccessZoneDto(Guid id)
        {
            return GenericRepository.Get<AccessZoneDto>(id);
        }

        public bool AddAccessZoneDto(AccessZoneDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        /// <summary>
        /// UpdatedAt is refreshed on the passed object before Update, as in every Update wrapper
        /// here.
        /// </summary>
        public bool UpdateAccessZoneDto(AccessZoneDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAccessZoneDto(Guid id)
        {
            return GenericRepository.Delete<AccessZoneDto>(id);
        }

        #endregion

        #region AlarmService

        /// <summary>
        /// Alarm wrappers pass "name" to GetAll, like the academic degree and access lists.
        /// </summary>
        public List<AlarmDto> GetAllAlarmDto()
        {
            return GenericRepository.GetAll<AlarmDto>("name").ToList();
        }

        public AlarmDto GetAlarmDto(Guid id)
        {
            return GenericRepository.Get<AlarmDto>(id);
        }

        public bool AddAlarmDto(AlarmDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAlarmDto(AlarmDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAlarmDto(Guid id)
        {
            return GenericRepository.Delete<AlarmDto>(id);
        }

        #endregion

        #region AlertService

        /// <summary>
        /// Alert wrappers follow the same pattern, with "name" passed to GetAll and UpdatedAt set
        /// before Update.
        /// </summary>
        public List<AlertDto> GetAllAlertDto()
        {
            return GenericRepository.GetAll<AlertDto>("name").ToList();
        }

        public AlertDto GetAlertDto(Guid id)
        {
            return GenericRepository.Get<AlertDto>(id);
        }

        public bool AddAlertDto(AlertDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAlertDto(AlertDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAlertDto(Guid id)
        {
            return GenericRepository.Delete<AlertDto>(id);
        }

        #endregion

        #region AlertsEmailService

        /// <summary>
        /// Alert email entries are listed with GetAll's defaults, with no "name" argument.
        /// </summary>
        public List<AlertsEmailDto> GetAllAlertsEmailDto()
        {
            return GenericRepository.GetAll<AlertsEmailDto>().ToList();
        }

        public AlertsEmailDto GetAlertsEmailDto(Guid id)
        {
            return GenericRepository.Get<AlertsEmailDto>(id);
        }

        public bool AddAlertsEmailDto(AlertsEmailDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAlertsEmailDto(AlertsEmailDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAlertsEmailDto(Guid id)
        {
            return GenericRepository.Delete<AlertsEmailDto>(id);
        }

        #endregion

        #region AlertsEmailTemplateService

        /// <summary>
        /// Email templates pass "name" to GetAll, like the alert list.
        /// </summary>
        public List<AlertsEmailTemplateDto> GetAllAlertsEmailTemplateDto()
        {
            return GenericRepository.GetAll<AlertsEmailTemplateDto>("name").ToList();
        }

        public AlertsEmailTemplateDto GetAlertsEmailTemplateDto(Guid id)
        {
            return GenericRepository.Get<AlertsEmailTemplateDto>(id);
        }

        public bool AddAlertsEmailTemplateDto(AlertsEmailTemplateDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAlertsEmailTemplateDto(AlertsEmailTemplateDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAlertsEmailTemplateDto(Guid id)
        {
            return GenericRepository.Delete<AlertsEmailTemplateDto>(id);
        }

        #endregion

        #region AlertsSMSService

        /// <summary>
        /// SMS alert entries use GetAll with no arguments, like the email entries.
        /// </summary>
        public List<AlertsSMSDto> GetAllAlertsSMSDto()
        {
            return GenericRepository.GetAll<AlertsSMSDto>().ToList();
        }

        public AlertsSMSDto GetAlertsSMSDto(Guid id)
        {
            return GenericRepository.Get<AlertsSMSDto>(id);
        }

        public bool AddAlertsSMSDto(AlertsSMSDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAlertsSMSDto(AlertsSMSDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAlertsSMSDto(Guid id)
        {
            return GenericRepository.Delete<AlertsSMSDto>(id);
        }

        #endregion

        #region AlertsTypeService

        /// <summary>
        /// The alert type region has only list and single-record reads; it has no Add, Update or
        /// Delete wrappers.
        /// </summary>
        public List<AlertsTypeDto> GetAllAlertsTypeDto()
        {
            return GenericRepository.GetAll<AlertsTypeDto>("name").ToList();
        }

        public AlertsTypeDto GetAlertsTypeDto(Guid id)
        {
            return GenericRepository.Get<AlertsTypeDto>(id);
        }

        #endregion

        #endregion
    }
}
