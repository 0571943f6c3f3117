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
        /// rows. It builds one FROM/WHERE fragment and shares it between an UPDATE and a SELECT, so
        /// both statements always address the same set of rows.
        /// </summary>
        public bool DeleteEmployeeFaceVisibleLightPhotoByEmployee(Guid idEmployee)
        {
            // The fragment ends with ';', so it must stay the last text in every statement that
            // embeds it. Anything appended after it would land outside the UPDATE or SELECT.
            var queryFrom = $@"
                FROM EmployeesFaceVisibleLight as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            // SET DATEFORMAT ymd makes SQL Server read the 'yyyy-MM-dd HH:mm:ss' literal as
            // year-month-day whatever the session language is. The format also drops fractional
            // seconds.
            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            // This SELECT carries the same deletedAt IS NULL filter as the UPDATE. If it runs
            // after the UPDATE has stamped the rows, it returns nothing, so what it reads depends
            // on when UpdateDeleteCustom executes it.
            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            // The key column and table name passed here must match the table in queryFrom, because
            // the same fragment feeds both queries.
            return GenericRepository.UpdateDeleteCustom(queryDelete, "idEmployeesFaceVisibleLight", "EmployeesFaceVisibleLight", queryXml);
        }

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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idPalm", "Palm", queryXml);
        }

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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idHoursPackage", "HoursPackage", queryXml);
        }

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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idHoursPackageResume", "HoursPackageResume", queryXml);
        }

        public bool DeleteTimeZoneEmployeeScheduleByEmployeeAndTimeZone(Guid idEmployee, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            // The three OR branches match every schedule that touches [startDate, endDate]: rows
            // wholly inside it, rows containing startDate, and rows containing endDate. BETWEEN is
            // inclusive at both ends. With a range from day 10 to day 20, a schedule from day 5 to
            // day 12 matches through the second branch, and one from day 18 to day 25 through the
            // third. A schedule from day 1 to day 9 matches none of them. One ending exactly on
            // day 10 still matches.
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

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesEmployeesSchedules", "TimeZonesEmployeesSchedules", queryXml);
        }

        public bool DeleteTimeZoneGroupScheduleByGroupAndTimeZones(Guid idGroups, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            // This uses the same inclusive overlap rule as the employee variant, scoped to a group
            // and a time zone.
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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesGroupsSchedules", "TimeZonesGroupsSchedules", queryXml);
        }

        public bool DeleteTimeZoneVisitorScheduleByVisitorAndTimeZone(Guid idVisitors, Guid idTimeZones, DateTime startDate, DateTime endDate)
        {
            // This uses the same inclusive overlap rule as the employee variant, scoped to a
            // visitor and a time zone.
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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesVisitorsSchedules", "TimeZonesVisitorsSchedules", queryXml);
        }

        public bool DeleteTimeZoneEmployeeScheduleByEmployeeAndDevice(Guid idEmployee, Guid idDevices, DateTime startDate, DateTime endDate, int doorsInbio)
        {
            // With doorsInbio of zero or below, no door filter is added, so matching schedules are
            // soft-deleted on every door of the device.
            string queryDoors = "";
            if (doorsInbio > 0)
            {
                // The helper's output is placed directly inside IN ( ... ), so it must produce a
                // non-empty, comma-separated list that SQL can read.
                queryDoors = $"AND doorsInBio in ({time.track.logic.Utils.SharedUtils.GetDoorsInbioToQuery(doorsInbio)})";
            }
            // queryDoors is appended after the closing parenthesis of the overlap group. It is
            // therefore ANDed with the whole date condition, not only with the last OR branch.
            // Moving it inside the parentheses would change which rows are deleted.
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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesEmployeesSchedules", "TimeZonesEmployeesSchedules", queryXml);
        }

        /// <summary>
        /// This has the same door and overlap rules as
        /// DeleteTimeZoneEmployeeScheduleByEmployeeAndDevice, scoped to a group and a device.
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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesGroupsSchedules", "TimeZonesGroupsSchedules", queryXml);
        }

        /// <summary>
        /// This has the same door and overlap rules as
        /// DeleteTimeZoneEmployeeScheduleByEmployeeAndDevice, scoped to a visitor and a device.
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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTimeZonesVisitorsSchedules", "TimeZonesVisitorsSchedules", queryXml);
        }

        public bool DeleteGroupAccessScheduleByTimeZone(Guid idTimeZones, DateTime fromDate)
        {
            // The comparison is >=, so rows dated exactly on fromDate are soft-deleted too.
            // Earlier rows for the same time zone are kept.
            var queryFrom = $@"
                FROM GroupsAccessSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idTimeZones = '{idTimeZones}' AND ud.date >= '{SharedUtils.DateTimeToString(fromDate)}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idGroupsAccessSchedules", "GroupsAccessSchedules", queryXml);
        }

        public bool DeleteEmployeeAccessScheduleByTimeZone(Guid idEmployees)
        {
            // The filter is on the employee alone, so every live access schedule of that employee
            // is soft-deleted whatever its time zone.
            var queryFrom = $@"
                FROM EmployeesAccessSchedules as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idEmployees = '{idEmployees}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idEmployeesAccessSchedules", "EmployeesAccessSchedules", queryXml);
        }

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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idVisitorsDoors", "VisitorsDoors", queryXml);
        }

        public bool DeleteVisitorAssociationByVisitor(Guid idVisitor)
        {
            // Only rows where this visitor is in idVisitorsUnder are matched.
            var queryFrom = $@"
                FROM VisitorsAssociations as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idVisitorsUnder = '{idVisitor}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idVisitorsAssociations", "VisitorsAssociations", queryXml);
        }

        public bool DeleteTypeExtraHourByCountry(Guid idCountry)
        {
            // This soft-deletes all live extra-hour type rows for the country in one statement.
            var queryFrom = $@"
                FROM TypeExtraHoursByCountry as ud
                WHERE ud.deletedAt IS NULL 
                AND ud.idCountry = '{idCountry}';";

            var queryDelete = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString(format: "yyyy-MM-dd HH:mm:ss")}'
                {queryFrom}";

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idTypeExtraHoursByCountry", "TypeExtraHoursByCountry", queryXml);
        }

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

            var queryXml = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryFrom}";

            return GenericRepository.UpdateDeleteCustom(queryDelete, "idWarningsDocuments", "WarningsDocumentsEmployees", queryXml);
        }

        #region Tablas agrupadas por SP

        #region AbsenceService

        /// <summary>
        /// AbsenceDto uses the generic repository directly. The Get, Add, Update and Delete methods
        /// in each region below follow this same shape for their own DTO.
        /// </summary>
        public List<AbsenceDto> GetAllAbsenceDto()
        {
            return GenericRepository.GetAll<AbsenceDto>().ToList();
        }

        public AbsenceDto GetAbsenceDto(Guid id)
        {
            return GenericRepository.Get<AbsenceDto>(id);
        }

        public bool AddAbsenceDto(AbsenceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateAbsenceDto(AbsenceDto dto)
        {
            // UpdatedAt is set from the local clock on the DTO before Update is called, so the
            // value written comes from this process, not from the database. It also overwrites
            // whatever the caller placed there.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAbsenceDto(Guid id)
        {
            return GenericRepository.Delete<AbsenceDto>(id);
        }

        #endregion

        #region AbsencesJustificationService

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
            // UpdatedAt is set from the local clock before the update, the same as in
            // UpdateAbsenceDto.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteAbsencesJustificationDto(Guid id)
        {
            return GenericRepository.Delete<AbsencesJustificationDto>(id);
        }

        #endregion

        #region AcademicDegreeService

        public List<AcademicDegreeDto> GetAllAcademicDegreeDto()
        {
            // Unlike the absence lists, "name" is passed to GetAll here. The same call appears in
            // the other name-keyed lists below.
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

        public List<AccessScheduleDto> GetAllAccessScheduleDto(bool onlyEnable = false)
        {
            // When onlyEnable is true, the raw fragment "AND enable = 1" is passed to GetAll, so
            // the table must have an enable column. When it is false, an empty fragment is passed
            // and disabled rows are included.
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

        public List<AccessZoneDto> GetAllAccessZoneDto(bool onlyEnable = false)
        {
            // This works the same as GetAllAccessScheduleDto. onlyEnable adds "AND enable = 1",
            // and the table must have that column.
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
        /// This region is read-only here: alert types can only be listed and fetched, not added,
        /// updated or deleted.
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
