using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using Dapper;
using System.Data.SqlClient;
using log4net;
using Newtonsoft.Json;
using DataLayer.Repositories;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        #region UserReasonDto
        public bool DeleteUserReasonDto(Guid id)
        {
            // The id goes straight to the repository, and its boolean result comes back unchanged.
            // This region holds only the delete for user reasons.
            return GenericRepository.Delete<UserReasonDto>(id);
        }
        #endregion

        #region UserRoleDto
        public List<UserRoleDto> GetAllUserRoleDto()
        {
            // ToList enumerates the repository result at once, so the query runs inside this call
            // and callers get an indexable List. An empty table yields an empty list. A null
            // result from GetAll would make ToList throw ArgumentNullException.
            return GenericRepository.GetAll<UserRoleDto>().ToList();
        }
        public UserRoleDto GetUserRoleDto(Guid id)
        {
            // The id is passed through unchecked, so Guid.Empty reaches the repository like any
            // other value.
            return GenericRepository.Get<UserRoleDto>(id);
        }
        public bool AddUserRoleDto(UserRoleDto dto)
        {
            // Insert writes the dto as the caller built it. No UpdatedAt or other field is set
            // here, so any timestamps must be filled in before the call.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateUserRoleDto(UserRoleDto dto)
        {
            // The stamp is set before Update so the new time is written in the same call. Setting
            // it afterwards would leave the stored row with its old value. DateTime.Now is local
            // machine time, so stored values follow the server's time zone and shift across
            // daylight-saving changes. The caller's dto is changed too, and it keeps the new stamp
            // even when Update returns false.
            dto.UpdatedAt = DateTime.Now;
            // The repository's boolean is returned as is. A false result is neither retried nor
            // logged here, so the caller must check it.
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserRoleDto(Guid id)
        {
            return GenericRepository.Delete<UserRoleDto>(id);
        }
        #endregion

        #region UserScaleDto
        public List<UserScaleDto> GetAllUserScaleDto()
        {
            return GenericRepository.GetAll<UserScaleDto>().ToList();
        }
        public UserScaleDto GetUserScaleDto(Guid id)
        {
            return GenericRepository.Get<UserScaleDto>(id);
        }
        public bool AddUserScaleDto(UserScaleDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateUserScaleDto(UserScaleDto dto)
        {
            // This uses the same stamp-then-update order as user roles. Keep the assignment ahead
            // of Update or the change time is lost.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserScaleDto(Guid id)
        {
            return GenericRepository.Delete<UserScaleDto>(id);
        }
        #endregion

        #region UserSectorDto
        public List<UserSectorDto> GetAllUserSectorDto()
        {
            return GenericRepository.GetAll<UserSectorDto>().ToList();
        }
        public UserSectorDto GetUserSectorDto(Guid id)
        {
            return GenericRepository.Get<UserSectorDto>(id);
        }
        public bool AddUserSectorDto(UserSectorDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateUserSectorDto(UserSectorDto dto)
        {
            // The stamp is written into the caller's dto before it is persisted.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserSectorDto(Guid id)
        {
            return GenericRepository.Delete<UserSectorDto>(id);
        }
        #endregion

        #region UserVerificationCodeDto
        public List<UserVerificationCodeDto> GetAllUserVerificationCodeDto()
        {
            return GenericRepository.GetAll<UserVerificationCodeDto>().ToList();
        }
        public UserVerificationCodeDto GetUserVerificationCodeDto(Guid id)
        {
            return GenericRepository.Get<UserVerificationCodeDto>(id);
        }
        public bool AddUserVerificationCodeDto(UserVerificationCodeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateUserVerificationCodeDto(UserVerificationCodeDto dto)
        {
            // The stamp records when the code row was last changed. It must precede Update to be
            // saved with it.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserVerificationCodeDto(Guid id)
        {
            return GenericRepository.Delete<UserVerificationCodeDto>(id);
        }
        #endregion

        #region VacationConfigurationDto
        public List<VacationConfigurationDto> GetAllVacationConfigurationDto()
        {
            // This list passes "firstYear" to GetAll while most others pass nothing, so its query
            // differs from the plain call. Any rename touching that name must be mirrored here.
            return GenericRepository.GetAll<VacationConfigurationDto>("firstYear").ToList();
        }
        public VacationConfigurationDto GetVacationConfigurationDto(Guid id)
        {
            return GenericRepository.Get<VacationConfigurationDto>(id);
        }
        public bool AddVacationConfigurationDto(VacationConfigurationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateVacationConfigurationDto(VacationConfigurationDto dto)
        {
            // Stamp first, then persist. This order is shared by every Update method in this
            // class.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationConfigurationDto(Guid id)
        {
            return GenericRepository.Delete<VacationConfigurationDto>(id);
        }
        #endregion

        #region VacationDto
        public List<VacationDto> GetAllVacationDto()
        {
            return GenericRepository.GetAll<VacationDto>().ToList();
        }
        public VacationDto GetVacationDto(Guid id)
        {
            return GenericRepository.Get<VacationDto>(id);
        }
        public bool AddVacationDto(VacationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateVacationDto(VacationDto dto)
        {
            // The vacation row gets the current local time as its change stamp before Update runs.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationDto(Guid id)
        {
            return GenericRepository.Delete<VacationDto>(id);
        }
        #endregion

        #region VacationResumeDto
        public List<VacationResumeDto> GetAllVacationResumeDto()
        {
            return GenericRepository.GetAll<VacationResumeDto>().ToList();
        }
        public VacationResumeDto GetVacationResumeDto(Guid id)
        {
            return GenericRepository.Get<VacationResumeDto>(id);
        }
        public bool AddVacationResumeDto(VacationResumeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateVacationResumeDto(VacationResumeDto dto)
        {
            // Stamp first so the summary row is saved with its change time.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationResumeDto(Guid id)
        {
            return GenericRepository.Delete<VacationResumeDto>(id);
        }
        #endregion

        #region WarningDepartmentDto
        public List<WarningDepartmentDto> GetAllWarningDepartmentDto()
        {
            return GenericRepository.GetAll<WarningDepartmentDto>().ToList();
        }
        public WarningDepartmentDto GetWarningDepartmentDto(Guid id)
        {
            return GenericRepository.Get<WarningDepartmentDto>(id);
        }
        public bool AddWarningDepartmentDto(WarningDepartmentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWarningDepartmentDto(WarningDepartmentDto dto)
        {
            // This sets the change stamp before the write so both land in one repository call.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDepartmentDto(Guid id)
        {
            return GenericRepository.Delete<WarningDepartmentDto>(id);
        }
        #endregion

        #region WarningDocumentDto
        public List<WarningDocumentDto> GetAllWarningDocumentDto()
        {
            return GenericRepository.GetAll<WarningDocumentDto>().ToList();
        }
        public WarningDocumentDto GetWarningDocumentDto(Guid id)
        {
            return GenericRepository.Get<WarningDocumentDto>(id);
        }
        public bool AddWarningDocumentDto(WarningDocumentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWarningDocumentDto(WarningDocumentDto dto)
        {
            // The warning document is stamped before Update. The caller's instance keeps this
            // value even if the write fails.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDocumentDto(Guid id)
        {
            return GenericRepository.Delete<WarningDocumentDto>(id);
        }
        #endregion

        #region WarningDocumentEmployeeDto
        public List<WarningDocumentEmployeeDto> GetAllWarningDocumentEmployeeDto()
        {
            return GenericRepository.GetAll<WarningDocumentEmployeeDto>().ToList();
        }
        public WarningDocumentEmployeeDto GetWarningDocumentEmployeeDto(Guid id)
        {
            return GenericRepository.Get<WarningDocumentEmployeeDto>(id);
        }
        public bool AddWarningDocumentEmployeeDto(WarningDocumentEmployeeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWarningDocumentEmployeeDto(WarningDocumentEmployeeDto dto)
        {
            // The stamp is assigned first so the persisted row reflects this edit.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDocumentEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<WarningDocumentEmployeeDto>(id);
        }
        #endregion

        #region WarningDto
        public List<WarningDto> GetAllWarningDto()
        {
            return GenericRepository.GetAll<WarningDto>().ToList();
        }
        public WarningDto GetWarningDto(Guid id)
        {
            return GenericRepository.Get<WarningDto>(id);
        }
        public bool AddWarningDto(WarningDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWarningDto(WarningDto dto)
        {
            // Warnings follow the same stamp-then-update rule as the other entities.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDto(Guid id)
        {
            return GenericRepository.Delete<WarningDto>(id);
        }
        #endregion

        #region WorkInformationDto
        public List<WorkInformationDto> GetAllWorkInformationDto()
        {
            return GenericRepository.GetAll<WorkInformationDto>().ToList();
        }
        public WorkInformationDto GetWorkInformationDto(Guid id)
        {
            return GenericRepository.Get<WorkInformationDto>(id);
        }
        public bool AddWorkInformationDto(WorkInformationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWorkInformationDto(WorkInformationDto dto)
        {
            // The work record gets its change time before being written. Reversing the two lines
            // would drop the new stamp.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkInformationDto(Guid id)
        {
            return GenericRepository.Delete<WorkInformationDto>(id);
        }
        #endregion

        #region WorkResumeDto
        public List<WorkResumeDto> GetAllWorkResumeDto()
        {
            return GenericRepository.GetAll<WorkResumeDto>().ToList();
        }
        public WorkResumeDto GetWorkResumeDto(Guid id)
        {
            return GenericRepository.Get<WorkResumeDto>(id);
        }
        public bool AddWorkResumeDto(WorkResumeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWorkResumeDto(WorkResumeDto dto)
        {
            // The summary is stamped in place before persisting.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkResumeDto(Guid id)
        {
            return GenericRepository.Delete<WorkResumeDto>(id);
        }
        #endregion

        #region WorkResumeExtraHourDto
        public List<WorkResumeExtraHourDto> GetAllWorkResumeExtraHourDto()
        {
            return GenericRepository.GetAll<WorkResumeExtraHourDto>().ToList();
        }
        public WorkResumeExtraHourDto GetWorkResumeExtraHourDto(Guid id)
        {
            return GenericRepository.Get<WorkResumeExtraHourDto>(id);
        }
        public bool AddWorkResumeExtraHourDto(WorkResumeExtraHourDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateWorkResumeExtraHourDto(WorkResumeExtraHourDto dto)
        {
            // Extra-hour rows are stamped before Update like the rest.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkResumeExtraHourDto(Guid id)
        {
            return GenericRepository.Delete<WorkResumeExtraHourDto>(id);
        }
        #endregion

        #region ZoneDto
        public List<ZoneDto> GetAllZoneDto()
        {
            // Zones pass "name" to GetAll, unlike most lists in this class. Any rename touching
            // that name must be mirrored here.
            return GenericRepository.GetAll<ZoneDto>("name").ToList();
        }
        public ZoneDto GetZoneDto(Guid id)
        {
            return GenericRepository.Get<ZoneDto>(id);
        }
        public bool AddZoneDto(ZoneDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateZoneDto(ZoneDto dto)
        {
            // The zone is stamped before the update. Its list order comes from GetAll with "name",
            // not from this value.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteZoneDto(Guid id)
        {
            return GenericRepository.Delete<ZoneDto>(id);
        }
        #endregion

        #region ZoneGeofenceDto
        public List<ZoneGeofenceDto> GetAllZoneGeofenceDto()
        {
            return GenericRepository.GetAll<ZoneGeofenceDto>().ToList();
        }
        public ZoneGeofenceDto GetZoneGeofenceDto(Guid id)
        {
            return GenericRepository.Get<ZoneGeofenceDto>(id);
        }
        public bool AddZoneGeofenceDto(ZoneGeofenceDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateZoneGeofenceDto(ZoneGeofenceDto dto)
        {
            // The geofence row is stamped before the write so both happen in one call.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteZoneGeofenceDto(Guid id)
        {
            return GenericRepository.Delete<ZoneGeofenceDto>(id);
        }
        #endregion

        #region ZoneTaskManagementDto
        public List<ZoneTaskManagementDto> GetAllZoneTaskManagementDto()
        {
            return GenericRepository.GetAll<ZoneTaskManagementDto>().ToList();
        }
        public ZoneTaskManagementDto GetZoneTaskManagementDto(Guid id)
        {
            return GenericRepository.Get<ZoneTaskManagementDto>(id);
        }
        public bool AddZoneTaskManagementDto(ZoneTaskManagementDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateZoneTaskManagementDto(ZoneTaskManagementDto dto)
        {
            // The stamp comes first so the task row is saved with its change time.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteZoneTaskManagementDto(Guid id)
        {
            return GenericRepository.Delete<ZoneTaskManagementDto>(id);
        }
        #endregion

        #region AuditLogDto
        /// <summary>
        /// Audit entries are inserted exactly as given, with no UpdatedAt stamp. This region offers
        /// only the insert, with no read, update or delete beside it.
        /// </summary>
        public bool AddAuditLogDto(AuditLogDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        #endregion

        #region EmployeeWorkCityDto
        public List<EmployeeWorkCityDto> GetAllEmployeeWorkCityDto()
        {
            return GenericRepository.GetAll<EmployeeWorkCityDto>().ToList();
        }
        public EmployeeWorkCityDto GetEmployeeWorkCityDto(Guid id)
        {
            return GenericRepository.Get<EmployeeWorkCityDto>(id);
        }
        public bool AddEmployeeWorkCityDto(EmployeeWorkCityDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateEmployeeWorkCityDto(EmployeeWorkCityDto dto)
        {
            // The work city row is stamped in place, then persisted.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteEmployeeWorkCityDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeWorkCityDto>(id);
        }
        #endregion

        #region ParameterDto
        public List<ParameterDto> GetAllParameterDto()
        {
            return GenericRepository.GetAll<ParameterDto>().ToList();
        }
        public ParameterDto GetParameterDto(Guid id)
        {
            return GenericRepository.Get<ParameterDto>(id);
        }
        public bool AddParameterDto(ParameterDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateParameterDto(ParameterDto dto)
        {
            // The parameter row gets the local time stamp before the write.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteParameterDto(Guid id)
        {
            return GenericRepository.Delete<ParameterDto>(id);
        }
        #endregion

        #region ExpenseTypeDto
        public List<ExpenseTypeDto> GetAllExpenseTypeDto()
        {
            return GenericRepository.GetAll<ExpenseTypeDto>().ToList();
        }
        public ExpenseTypeDto GetExpenseTypeDto(Guid id)
        {
            return GenericRepository.Get<ExpenseTypeDto>(id);
        }
        public bool AddExpenseTypeDto(ExpenseTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateExpenseTypeDto(ExpenseTypeDto dto)
        {
            // The expense type is stamped first, then updated.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseTypeDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseTypeDto>(id);
        }
        #endregion

        #region ExpenseDto
        public List<ExpenseDto> GetAllExpenseDto()
        {
            // The whole table is materialised into a List in one call, so larger tables cost more
            // memory per call.
            return GenericRepository.GetAll<ExpenseDto>().ToList();
        }
        public ExpenseDto GetExpenseDto(Guid id)
        {
            return GenericRepository.Get<ExpenseDto>(id);
        }
        public bool AddExpenseDto(ExpenseDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateExpenseDto(ExpenseDto dto)
        {
            // The expense is stamped before Update. The same dto instance carries the new time
            // back to the caller.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseDto>(id);
        }
        #endregion

        #region ExpenseAttachmentDto
        public List<ExpenseAttachmentDto> GetAllExpenseAttachmentDto()
        {
            return GenericRepository.GetAll<ExpenseAttachmentDto>().ToList();
        }
        public ExpenseAttachmentDto GetExpenseAttachmentDto(Guid id)
        {
            return GenericRepository.Get<ExpenseAttachmentDto>(id);
        }
        public bool AddExpenseAttachmentDto(ExpenseAttachmentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateExpenseAttachmentDto(ExpenseAttachmentDto dto)
        {
            // The attachment row is stamped before being written.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseAttachmentDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseAttachmentDto>(id);
        }
        #endregion

        #region ExpenseApprovalDto
        public List<ExpenseApprovalDto> GetAllExpenseApprovalDto()
        {
            return GenericRepository.GetAll<ExpenseApprovalDto>().ToList();
        }
        public ExpenseApprovalDto GetExpenseApprovalDto(Guid id)
        {
            return GenericRepository.Get<ExpenseApprovalDto>(id);
        }
        public bool AddExpenseApprovalDto(ExpenseApprovalDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateExpenseApprovalDto(ExpenseApprovalDto dto)
        {
            // The approval row is stamped first so the saved record shows when it changed.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseApprovalDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseApprovalDto>(id);
        }
        #endregion

        #region ChatAttachmentDto
        public List<ChatAttachmentDto> GetAllChatAttachmentDto()
        {
            // Results are enumerated here by ToList rather than left for the caller to iterate
            // lazily.
            return GenericRepository.GetAll<ChatAttachmentDto>().ToList();
        }
        public ChatAttachmentDto GetChatAttachmentDto(Guid id)
        {
            return GenericRepository.Get<ChatAttachmentDto>(id);
        }
        public bool AddChatAttachmentDto(ChatAttachmentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateChatAttachmentDto(ChatAttachmentDto dto)
        {
            // The chat attachment is stamped before Update.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatAttachmentDto(Guid id)
        {
            return GenericRepository.Delete<ChatAttachmentDto>(id);
        }
        #endregion

        #region ChatConversationParticipantDto
        public List<ChatConversationParticipantDto> GetAllChatConversationParticipantDto()
        {
            return GenericRepository.GetAll<ChatConversationParticipantDto>().ToList();
        }
        public ChatConversationParticipantDto GetChatConversationParticipantDto(Guid id)
        {
            return GenericRepository.Get<ChatConversationParticipantDto>(id);
        }
        public bool AddChatConversationParticipantDto(ChatConversationParticipantDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateChatConversationParticipantDto(ChatConversationParticipantDto dto)
        {
            // The participant row is stamped in place, then persisted.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatConversationParticipantDto(Guid id)
        {
            return GenericRepository.Delete<ChatConversationParticipantDto>(id);
        }
        #endregion

        #region ChatConversationDto
        public List<ChatConversationDto> GetAllChatConversationDto()
        {
            return GenericRepository.GetAll<ChatConversationDto>().ToList();
        }
        public ChatConversationDto GetChatConversationDto(Guid id)
        {
            // The id is forwarded unchecked, so Guid.Empty is queried like any other id.
            return GenericRepository.Get<ChatConversationDto>(id);
        }
        public bool AddChatConversationDto(ChatConversationDto dto)
        {
            // Conversations are inserted as given, without an UpdatedAt stamp. Only read and
            // insert methods appear in this region.
            return GenericRepository.Insert(dto);
        }
        #endregion


    }
}
