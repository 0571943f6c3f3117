/*
 * Runs report and lookup queries on the main store through GenericRepository, and passes create,
 * read, update and delete calls for cloud DTOs to GenericRepositoryCloud. The report and lookup
 * methods build SQL text from their arguments, run it with QueryCustom, and return a materialized
 * list or a single row. Each joined table must have deletedAt IS NULL, so soft-deleted rows never
 * reach a result. The Add methods for biometric and card records insert the record first and write
 * the row that links it to an employee only after that insert succeeds. None of the methods keeps
 * state between calls.
 */
using DataLayer.Repositories;
using Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.utils.ReportViewModel;
using time.track.utils.ViewModels;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Returns the given employees' movements in a date range that carry a task work code, one
        /// row per movement, with the movement type, device, employee, department and task names
        /// added.
        /// </summary>
        public List<TaskManagementMovementReportViewModel> GetTaskManagementMovementReportViewModelList(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // A null or empty list returns an empty result, so the query never gets an empty IN
            // list.
            if (idEmployeesList == null || idEmployeesList.Count == 0) return new List<TaskManagementMovementReportViewModel>();
            // A movement is kept only if all of these hold: it is not ignored, it is approved or
            // has no approval value, it is approved by a superior, it is flagged as a time
            // movement or not flagged at all, and its work code matches the code of a live
            // TaskManagement row. ISNULL turns a missing work code into '', and the NOT IN list
            // contains '', so movements with no work code are dropped along with those whose code
            // is one of the listed values. BETWEEN includes both ends, so a movement stamped
            // exactly at startDate or endDate is kept.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT e.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, dep.name AS DepName, e.rhEmployeeNumber AS RhEmployeeNumber, mt.name AS MtName, tm.name AS TaskName, m.date AS Date, m.justification AS Justification, d.name AS DeviceName
                FROM Moviments AS m
                INNER JOIN MovimentsType AS mt ON m.movimentType = mt.idMovimentsType
                INNER JOIN Devices AS d ON m.device = d.idDevices
                INNER JOIN Employees AS e ON m.idEmployee = e.idEmployees
                INNER JOIN Department AS dep ON e.idDepartment = dep.idDepartment
                INNER JOIN TaskManagement AS tm ON tm.code = m.workCode
                WHERE 
                    m.deletedAt IS NULL 
                    AND mt.deletedAt IS NULL 
                    AND e.deletedAt IS NULL 
                    AND dep.deletedAt IS NULL 
                    AND tm.deletedAt IS NULL 
                    AND (m.isTimeMoviment = 'True' OR m.isTimeMoviment IS NULL)
                    AND m.idEmployee IN (" + idEmployeesList.ListGuidToStringSql() + @")
                    AND m.ignored = 0
                    AND m.date BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"'
                    AND (m.approved IS NULL OR m.approved = 'True')
                    AND m.approvedBySuperior = 1
                    AND ISNULL(m.workCode, '') NOT IN ('0','1','-1','2','3','4','5','6','7','8','9','10','')
                ORDER BY m.date ASC;";
            // Rows are sorted by movement date ascending across all employees, not grouped per
            // employee.
            return GenericRepository.QueryCustom<TaskManagementMovementReportViewModel>(query).ToList();
        }
        /// <summary>
        /// Returns, for each employee, the download and read state of the given warnings where some
        /// activity falls inside the date range.
        /// </summary>
        public List<WarningDocumentEmployeeReportViewModel> GetWarningsDocumentsEmployeesByWarnings(List<Guid> idWarningsList, List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            var idWarningsListSql = idWarningsList.ListGuidToStringSql();
            // If idEmployeesList is null or empty, this fragment stays empty. Both halves of the
            // query then cover every enabled employee whose typeOfApproval is 0, 3 or 4.
            var idEmployeesListSql = string.Empty;
            if (idEmployeesList != null && idEmployeesList.Count > 0)
            {
                idEmployeesListSql = " AND wde.idEmployees IN (" + idEmployeesList.ListGuidToStringSql() + ")";
            }
            // The first SELECT covers warnings that have documents, one row per document and
            // employee. A row is kept if it was created, downloaded or read inside the range. The
            // second SELECT covers warnings with no live document and reads them from
            // EmployeeWarnings. It sets DocumentName to '', Download to false and DateDownload to
            // NULL, and it counts only creation or reading in the range. UNION drops rows that
            // match in every column. The final ORDER BY sorts the combined result by title, then
            // document name, then employee number.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT wde.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, d.name AS Department, e.rhEmployeeNumber AS RhEmployeeNumber, w.title AS Title, wd.documentName AS DocumentName, wde.download AS Download, wde.dateDownload AS DateDownload, wde.readed AS Readed, wde.dateReaded AS DateReaded
                FROM Warnings w
                JOIN WarningsDocuments wd ON w.idWarnings = wd.idWarnings
                JOIN WarningsDocumentsEmployees wde ON wd.idWarningsDocuments = wde.idWarningsDocuments
                JOIN Employees e ON wde.idEmployees = e.idEmployees
                JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE w.deletedAt IS NULL AND wd.deletedAt IS NULL AND wde.deletedAt IS NULL AND e.deletedAt IS NULL AND d.deletedAt IS NULL
                AND e.enable = 'True' AND e.typeOfApproval IN (0, 3, 4)
                AND w.idWarnings IN (" + idWarningsListSql + ") " + idEmployeesListSql + @"
                AND (wde.createdAt BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"'
                OR wde.dateDownload BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"'
                OR wde.dateReaded BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"')

                UNION

                SELECT wde.idEmployees AS IdEmployee, e.number AS Number, e.name AS Name, d.name AS Department, e.rhEmployeeNumber AS RhEmployeeNumber, w.title AS Title, '' AS DocumentName, CAST(0 AS bit) AS Download, NULL AS DateDownload, wde.readed AS Readed, wde.dateReaded AS DateReaded
                FROM Warnings w
                JOIN EmployeeWarnings wde ON w.idWarnings = wde.idWarnings
                JOIN Employees e ON wde.idEmployees = e.idEmployees
                JOIN Department d ON e.idDepartment = d.idDepartment
                WHERE w.deletedAt IS NULL AND wde.deletedAt IS NULL AND e.deletedAt IS NULL AND d.deletedAt IS NULL
                AND e.enable = 'True' AND e.typeOfApproval IN (0, 3, 4)
                AND w.idWarnings NOT IN (SELECT idWarnings FROM WarningsDocuments WHERE deletedAt IS NULL)
                AND w.idWarnings IN (" + idWarningsListSql + ") " + idEmployeesListSql + @"
                AND (wde.createdAt BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"'
                OR wde.dateReaded BETWEEN '" + startDate.DateTimeToString() + "' AND '" + endDate.DateTimeToString() + @"')

                ORDER BY Title, DocumentName, Number;";

            return GenericRepository.QueryCustom<WarningDocumentEmployeeReportViewModel>(query).ToList();
        }
        #region Cloud Methods
        #region Cloud AccountDto
        /// <summary>
        /// The Cloud regions pass each call straight to GenericRepositoryCloud. GetAll results are
        /// copied into a List, so callers get a finished collection rather than a deferred
        /// sequence.
        /// </summary>
        public List<AccountDto> GetAllAccountDto()
        {
            return GenericRepositoryCloud.GetAll<AccountDto>().ToList();
        }
        public AccountDto GetAccountDto(string id)
        {
            return GenericRepositoryCloud.Get<AccountDto>(id);
        }
        public bool AddAccountDto(AccountDto dto)
        {
            return GenericRepositoryCloud.Insert<AccountDto>(dto);
        }
        public bool UpdateAccountDto(AccountDto dto)
        {
            // UpdatedAt is set from the local clock on the object passed in before it is saved, so
            // the caller's instance also holds the new value. Only this type and SessionTokenDto
            // get a timestamp here; the other Cloud Update methods save the object as given.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteAccountDto(string id)
        {
            return GenericRepositoryCloud.Delete<AccountDto>(id);
        }
        #endregion
        #region Cloud AccountTypeDto
        public List<AccountTypeDto> GetAllAccountTypeDto()
        {
            return GenericRepositoryCloud.GetAll<AccountTypeDto>().ToList();
        }
        public AccountTypeDto GetAccountTypeDto(string id)
        {
            return GenericRepositoryCloud.Get<AccountTypeDto>(id);
        }
        public bool AddAccountTypeDto(AccountTypeDto dto)
        {
            return GenericRepositoryCloud.Insert<AccountTypeDto>(dto);
        }
        public bool UpdateAccountTypeDto(AccountTypeDto dto)
        {
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteAccountTypeDto(string id)
        {
            return GenericRepositoryCloud.Delete<AccountTypeDto>(id);
        }
        #endregion
        #region Cloud CloudCountryDto
        public List<CloudCountryDto> GetAllCloudCountryDto()
        {
            return GenericRepositoryCloud.GetAll<CloudCountryDto>().ToList();
        }
        public CloudCountryDto GetCloudCountryDto(int id)
        {
            // Get takes the int key directly, while the matching Delete turns it into its decimal
            // string because Delete accepts only a string id.
            return GenericRepositoryCloud.Get<CloudCountryDto>(id);
        }
        public bool AddCloudCountryDto(CloudCountryDto dto)
        {
            return GenericRepositoryCloud.Insert<CloudCountryDto>(dto);
        }
        public bool UpdateCloudCountryDto(CloudCountryDto dto)
        {
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteCloudCountryDto(int id)
        {
            return GenericRepositoryCloud.Delete<CloudCountryDto>(id.ToString());
        }
        #endregion
        #region Cloud CloudDeviceDto
        public List<CloudDeviceDto> GetAllCloudDeviceDto()
        {
            return GenericRepositoryCloud.GetAll<CloudDeviceDto>().ToList();
        }
        public CloudDeviceDto GetCloudDeviceDto(string id)
        {
            return GenericRepositoryCloud.Get<CloudDeviceDto>(id);
        }
        public bool AddCloudDeviceDto(CloudDeviceDto dto)
        {
            return GenericRepositoryCloud.Insert<CloudDeviceDto>(dto);
        }
        public bool UpdateCloudDeviceDto(CloudDeviceDto dto)
        {
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteCloudDeviceDto(string id)
        {
            return GenericRepositoryCloud.Delete<CloudDeviceDto>(id);
        }
        #endregion
        #region Cloud LoginDto
        public List<LoginDto> GetAllLoginDto()
        {
            return GenericRepositoryCloud.GetAll<LoginDto>().ToList();
        }
        public LoginDto GetLoginDto(int id)
        {
            return GenericRepositoryCloud.Get<LoginDto>(id);
        }
        public bool AddLoginDto(LoginDto dto)
        {
            return GenericRepositoryCloud.Insert<LoginDto>(dto);
        }
        public bool UpdateLoginDto(LoginDto dto)
        {
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteLoginDto(int id)
        {
            return GenericRepositoryCloud.Delete<LoginDto>(id.ToString());
        }
        #endregion
        #region Cloud SessionTokenDto
        public List<SessionTokenDto> GetAllSessionTokenDto()
        {
            return GenericRepositoryCloud.GetAll<SessionTokenDto>().ToList();
        }
        public SessionTokenDto GetSessionTokenDto(string id)
        {
            return GenericRepositoryCloud.Get<SessionTokenDto>(id);
        }
        public bool AddSessionTokenDto(SessionTokenDto dto)
        {
            return GenericRepositoryCloud.Insert<SessionTokenDto>(dto);
        }
        public bool UpdateSessionTokenDto(SessionTokenDto dto)
        {
            // Last_Upd gets the local time just before the update, the same way AccountDto gets
            // UpdatedAt.
            dto.Last_Upd = DateTime.Now;
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteSessionTokenDto(string id)
        {
            return GenericRepositoryCloud.Delete<SessionTokenDto>(id);
        }
        #endregion
        #region Cloud CloudUserDto
        public List<CloudUserDto> GetAllCloudUserDto()
        {
            return GenericRepositoryCloud.GetAll<CloudUserDto>().ToList();
        }
        public CloudUserDto GetCloudUserDto(string id)
        {
            return GenericRepositoryCloud.Get<CloudUserDto>(id);
        }
        public bool AddCloudUserDto(CloudUserDto dto)
        {
            return GenericRepositoryCloud.Insert<CloudUserDto>(dto);
        }
        public bool UpdateCloudUserDto(CloudUserDto dto)
        {
            return GenericRepositoryCloud.Update(dto);
        }
        public bool DeleteCloudUserDto(string id)
        {
            return GenericRepositoryCloud.Delete<CloudUserDto>(id);
        }
        #endregion
        #endregion

        /// <summary>
        /// Counts, for each zone, the distinct employees who recorded one of the three entry
        /// movement types inside the range. An employee with three entries in zone A counts once
        /// for A, and an employee who entered zones A and B counts once in each. Grouping is by
        /// zone name, so two live zones with the same name share one total. Zones with no
        /// qualifying entries do not appear.
        /// </summary>
        public List<TotalDistinctEntriesByZonesViewModel> GetTotalDistinctEntriesByZones(DateTime startDate, DateTime endDate)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT z.name, COUNT(DISTINCT m.idEmployee) AS total
                FROM Moviments m
                INNER JOIN Zones z ON m.idZones = z.idZones
                WHERE m.deletedAt IS NULL AND z.deletedAt IS NULL
                  AND m.date BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                  AND m.movimentType IN ('{Oids.idMovimentsTypeEntryWork}', '{Oids.idMovimentsTypeEntryAfterBreak}', '{Oids.idMovimentsTypeEntryExtraHours}')
                GROUP BY z.name";
            return GenericRepository.QueryCustom<TotalDistinctEntriesByZonesViewModel>(sql).ToList();
        }
        /// <summary>
        /// Gives the same distinct-employee count, grouped by device name through the device join
        /// instead of by zone. Devices with equal names are merged into one total.
        /// </summary>
        public List<TotalDistinctEntriesByDevicesViewModel> GetTotalDistinctEntriesByDevices(DateTime startDate, DateTime endDate)
        {
            var sql = $@"
                SET DATEFORMAT ymd;
                SELECT d.name, COUNT(DISTINCT m.idEmployee) AS total
                FROM Moviments m
                INNER JOIN Devices d ON m.device = d.idDevices
                WHERE m.deletedAt IS NULL AND d.deletedAt IS NULL
                  AND m.date BETWEEN '{startDate.DateTimeToString()}' AND '{endDate.DateTimeToString()}'
                  AND m.movimentType IN ('{Oids.idMovimentsTypeEntryWork}', '{Oids.idMovimentsTypeEntryAfterBreak}', '{Oids.idMovimentsTypeEntryExtraHours}')
                GROUP BY d.name";
            return GenericRepository.QueryCustom<TotalDistinctEntriesByDevicesViewModel>(sql).ToList();
        }
        // Face
        public bool AddFaceDtoByEmployee(FaceDto dto, Guid idEmployee)
        {
            // The link row is written only when Insert reports success, and it reads dto.IdFace
            // after the insert, so the face key must be set on dto by then. The return value
            // reports only the face insert; the outcome of the link write does not change it.
            var inserted = GenericRepository.Insert<FaceDto>(dto);
            if (inserted) AddEmployeeFaceDto(new EmployeeFaceDto() { IdEmployees = idEmployee, IdFace = dto.IdFace });
            return inserted;
        }
        public List<FaceDto> GetFaceDtoByEmployee(Guid idEmployee)
        {
            // Reads the employee's faces through the EmployeesFace link, and both the face and the
            // link must be live. There is no DISTINCT, so a face linked twice to the same employee
            // is returned twice.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT f.*
                FROM Face f
                JOIN EmployeesFace ef ON ef.idFace = f.idFace
                WHERE f.deletedAt IS NULL AND ef.deletedAt IS NULL
                AND ef.idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<FaceDto>(query).ToList();
        }
        public bool AddFaceVisibleLightDtoByEmployee(FaceVisibleLightDto dto, Guid idEmployee)
        {
            // Follows the same insert-then-link order as faces, keyed by IdFaceVisibleLight.
            var inserted = GenericRepository.Insert<FaceVisibleLightDto>(dto);
            if (inserted) AddEmployeeFaceVisibleLightDto(new EmployeeFaceVisibleLightDto() { IdEmployees = idEmployee, IdFaceVisibleLight = dto.IdFaceVisibleLight });
            return inserted;
        }
        public List<FaceVisibleLightDto> GetFaceVisibleLightDtoByEmployee(Guid idEmployee)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT f.*
                FROM FaceVisibleLight f
                JOIN EmployeesFaceVisibleLight ef ON ef.idFaceVisibleLight = f.idFaceVisibleLight
                WHERE f.deletedAt IS NULL AND ef.deletedAt IS NULL
                AND ef.idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<FaceVisibleLightDto>(query).ToList();
        }
        //FingerPrint
        public bool AddFingerPrintDtoByEmployee(FingerPrintDto dto, Guid idEmployee)
        {
            // Follows the same insert-then-link order, keyed by IdFingerPrint. A failed insert
            // leaves no link behind.
            var inserted = GenericRepository.Insert<FingerPrintDto>(dto);
            if (inserted) AddEmployeeFingerPrintDto(new EmployeeFingerPrintDto() { IdEmployees = idEmployee, IdFingerPrint = dto.IdFingerPrint });
            return inserted;
        }
        public List<FingerPrintDto> GetFingerPrintDtoByEmployee(Guid idEmployee)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT f.*
                FROM FingerPrint f
                JOIN EmployeesFingerPrint ef ON ef.idFingerPrint = f.idFingerPrint
                WHERE f.deletedAt IS NULL AND ef.deletedAt IS NULL
                AND ef.idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<FingerPrintDto>(query).ToList();
        }
        //BioPhoto
        public bool AddBioPhotoDtoByEmployee(BioPhotoDto dto, Guid idEmployee)
        {
            // Follows the same insert-then-link order, keyed by IdBioPhoto.
            var inserted = GenericRepository.Insert<BioPhotoDto>(dto);
            if (inserted) AddEmployeeBioPhotoDto(new EmployeeBioPhotoDto() { IdEmployees = idEmployee, IdBioPhoto = dto.IdBioPhoto });
            return inserted;
        }
        public List<BioPhotoDto> GetBioPhotoDtoByEmployee(Guid idEmployee)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT b.*
                FROM BioPhoto b
                JOIN EmployeesBioPhoto eb ON eb.idBioPhoto = b.idBioPhoto
                WHERE b.deletedAt IS NULL AND eb.deletedAt IS NULL
                AND eb.idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<BioPhotoDto>(query).ToList();
        }
        //Palm
        public List<PalmDto> GetPalmDtoByEmployee(Guid idEmployee)
        {
            // Palm rows hold idEmployees themselves, so this lookup needs no link table, unlike
            // the other biometric reads.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Palm 
                WHERE deletedAt IS NULL 
                AND idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<PalmDto>(query).ToList();
        }
        //RfidCard
        public bool AddRfidCardDtoByEmployee(RfidCardDto dto, Guid idEmployee)
        {
            // Follows the same insert-then-link order, keyed by IdRfidCards.
            var inserted = GenericRepository.Insert<RfidCardDto>(dto);
            if (inserted) AddEmployeeRfidCardDto(new EmployeeRfidCardDto() { IdEmployees = idEmployee, IdRfidCards = dto.IdRfidCards });
            return inserted;
        }
        public List<RfidCardDto> GetRfidCardDtoByEmployee(Guid idEmployee)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT c.*
                FROM RfidCards c
                JOIN EmployeesRfidCards ec ON ec.idRfidCards = c.idRfidCards
                WHERE c.deletedAt IS NULL AND ec.deletedAt IS NULL
                AND ec.idEmployees = '{idEmployee}';";
            return GenericRepository.QueryCustom<RfidCardDto>(query).ToList();
        }
        public UserInDeviceDto GetUserInDeviceDtoByEmployeeAndDevice(Guid idEmployee, Guid idDevice)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM UsersInDevice
                WHERE deletedAt IS NULL
                AND Id_Employees = '{idEmployee}'
                AND Id_Device = '{idDevice}';";
            // Returns null when the employee has no live row for that device. If there are
            // several, the query has no ORDER BY, so which one comes first is not fixed.
            return GenericRepository.QueryCustom<UserInDeviceDto>(query).FirstOrDefault();
        }
        public List<CommandsDeviceDto> GetCommandsDeviceDtoByDevice(Guid idDevice, bool all)
        {
            // When all is false, only commands not yet done are returned, and only if they were
            // never updated or were last updated more than 600 seconds ago. At a local time of
            // 12:00:00 the cutoff is 11:50:00, so a pending command updated at 11:55:00 is held
            // back and one updated at 11:45:00 is returned again. When all is true, every live
            // command for the device comes back, done or not.
            var filter = all ? "" : $" AND done = 0 AND (updatedAt IS NULL OR updatedAt < '{DateTime.Now.AddSeconds(-600).DateTimeToString()}') ";
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM CommandsDevices 
                WHERE deletedAt IS NULL 
                AND idDevices = '{idDevice}' {filter};";
            return GenericRepository.QueryCustom<CommandsDeviceDto>(query).ToList();
        }
    }
}
