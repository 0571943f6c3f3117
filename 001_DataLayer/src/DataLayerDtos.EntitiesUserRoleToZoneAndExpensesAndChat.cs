/*
 * Continues the DataLayerDtos partial class with pass-through methods for user roles, scales,
 * sectors and verification codes, vacations, warnings, work records, zones, audit logs, work
 * cities, parameters, expenses and chat. Each method hands its argument straight to
 * GenericRepository and returns its result. Lists are copied into a List, and updates set
 * UpdatedAt on the caller's object before saving. Insert and Update infer their type argument from
 * the parameter, while Get, GetAll and Delete name it explicitly because they receive only a Guid
 * or nothing. The first region completes user reasons, whose other operations are in the preceding
 * partial declaration.
 */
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
        /// <summary>
        /// Deletes a user reason by key. It pairs with the list, get, add and update for the same
        /// type declared in the other partial declaration.
        /// </summary>
        public bool DeleteUserReasonDto(Guid id)
        {
            return GenericRepository.Delete<UserReasonDto>(id);
        }
        #endregion

        #region UserRoleDto
        /// <summary>
        /// Lists user roles through GetAll with no argument and copies them into a new List.
        /// </summary>
        public List<UserRoleDto> GetAllUserRoleDto()
        {
            return GenericRepository.GetAll<UserRoleDto>().ToList();
        }
        /// <summary>
        /// Reads one user role by Guid. An explicit type argument is needed here because a Guid
        /// alone cannot tell the repository which type to load.
        /// </summary>
        public UserRoleDto GetUserRoleDto(Guid id)
        {
            return GenericRepository.Get<UserRoleDto>(id);
        }
        public bool AddUserRoleDto(UserRoleDto dto)
        {
            // No type argument is written here. C# infers UserRoleDto from the parameter's
            // declared type, so even a subclass instance is inserted with T set to UserRoleDto.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateUserRoleDto(UserRoleDto dto)
        {
            // DateTime.Now is local machine time, so stored values follow the server's time zone
            // and shift across daylight-saving changes.
            dto.UpdatedAt = DateTime.Now;
            // Type inference works the same way as for Insert: T is UserRoleDto from the
            // parameter. The object passed has already been stamped above.
            return GenericRepository.Update(dto);
        }
        /// <summary>
        /// Deletes a user role by key, with the type stated explicitly.
        /// </summary>
        public bool DeleteUserRoleDto(Guid id)
        {
            return GenericRepository.Delete<UserRoleDto>(id);
        }
        #endregion

        #region UserScaleDto
        /// <summary>
        /// User scale rows, listed in full.
        /// </summary>
        public List<UserScaleDto> GetAllUserScaleDto()
        {
            return GenericRepository.GetAll<UserScaleDto>().ToList();
        }
        public UserScaleDto GetUserScaleDto(Guid id)
        {
            return GenericRepository.Get<UserScaleDto>(id);
        }
        /// <summary>
        /// Inserts a user scale as passed, with its type inferred from the parameter.
        /// </summary>
        public bool AddUserScaleDto(UserScaleDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        /// <summary>
        /// User scale update. UpdatedAt is set on the caller's object, so it stays changed even if
        /// the save fails.
        /// </summary>
        public bool UpdateUserScaleDto(UserScaleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserScaleDto(Guid id)
        {
            return GenericRepository.Delete<UserScaleDto>(id);
        }
        #endregion

        #region UserSectorDto
        /// <summary>
        /// User sector rows, listed without any filter.
        /// </summary>
        public List<UserSectorDto> GetAllUserSectorDto()
        {
            return GenericRepository.GetAll<UserSectorDto>().ToList();
        }
        public UserSectorDto GetUserSectorDto(Guid id)
        {
            return GenericRepository.Get<UserSectorDto>(id);
        }
        /// <summary>
        /// Inserts a user sector link unchanged.
        /// </summary>
        public bool AddUserSectorDto(UserSectorDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        /// <summary>
        /// User sector update, stamped before the save.
        /// </summary>
        public bool UpdateUserSectorDto(UserSectorDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserSectorDto(Guid id)
        {
            return GenericRepository.Delete<UserSectorDto>(id);
        }
        #endregion

        #region UserVerificationCodeDto
        /// <summary>
        /// Verification-code rows. This wrapper adds no logic of its own: list, get, insert, update
        /// and delete all go straight to GenericRepository.
        /// </summary>
        public List<UserVerificationCodeDto> GetAllUserVerificationCodeDto()
        {
            return GenericRepository.GetAll<UserVerificationCodeDto>().ToList();
        }
        /// <summary>
        /// Reads one verification-code row by Guid and returns the repository's result unchanged.
        /// </summary>
        public UserVerificationCodeDto GetUserVerificationCodeDto(Guid id)
        {
            return GenericRepository.Get<UserVerificationCodeDto>(id);
        }
        public bool AddUserVerificationCodeDto(UserVerificationCodeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        /// <summary>
        /// Verification-code update, stamped and saved like any other row.
        /// </summary>
        public bool UpdateUserVerificationCodeDto(UserVerificationCodeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteUserVerificationCodeDto(Guid id)
        {
            return GenericRepository.Delete<UserVerificationCodeDto>(id);
        }
        #endregion

        #region VacationConfigurationDto
        /// <summary>
        /// Passes "firstYear" to GetAll as a plain string literal. Renaming a property elsewhere
        /// would not change this literal.
        /// </summary>
        public List<VacationConfigurationDto> GetAllVacationConfigurationDto()
        {
            // ordered by first year
            return GenericRepository.GetAll<VacationConfigurationDto>("firstYear").ToList();
        }
        public VacationConfigurationDto GetVacationConfigurationDto(Guid id)
        {
            return GenericRepository.Get<VacationConfigurationDto>(id);
        }
        /// <summary>
        /// Inserts a vacation configuration as passed, with no stamps set here.
        /// </summary>
        public bool AddVacationConfigurationDto(VacationConfigurationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        /// <summary>
        /// Vacation configuration update. The stamp is set before the save.
        /// </summary>
        public bool UpdateVacationConfigurationDto(VacationConfigurationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationConfigurationDto(Guid id)
        {
            return GenericRepository.Delete<VacationConfigurationDto>(id);
        }
        #endregion

        #region VacationDto
        /// <summary>
        /// Vacation rows, returned as a new List with no argument to GetAll.
        /// </summary>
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
        /// <summary>
        /// Vacation update. It writes a new UpdatedAt onto the caller's object.
        /// </summary>
        public bool UpdateVacationDto(VacationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationDto(Guid id)
        {
            return GenericRepository.Delete<VacationDto>(id);
        }
        #endregion

        #region VacationResumeDto
        /// <summary>
        /// Vacation resume rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Vacation resume update, stamped before the save.
        /// </summary>
        public bool UpdateVacationResumeDto(VacationResumeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteVacationResumeDto(Guid id)
        {
            return GenericRepository.Delete<VacationResumeDto>(id);
        }
        #endregion

        #region WarningDepartmentDto
        /// <summary>
        /// Warning-department rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Warning-department update, following the same stamp-then-save order.
        /// </summary>
        public bool UpdateWarningDepartmentDto(WarningDepartmentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDepartmentDto(Guid id)
        {
            return GenericRepository.Delete<WarningDepartmentDto>(id);
        }
        #endregion

        #region WarningDocumentDto
        /// <summary>
        /// Warning document rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Warning document update. The bool comes straight from GenericRepository.Update.
        /// </summary>
        public bool UpdateWarningDocumentDto(WarningDocumentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDocumentDto(Guid id)
        {
            return GenericRepository.Delete<WarningDocumentDto>(id);
        }
        #endregion

        #region WarningDocumentEmployeeDto
        /// <summary>
        /// WarningDocumentEmployeeDto rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// WarningDocumentEmployeeDto update, stamped first.
        /// </summary>
        public bool UpdateWarningDocumentEmployeeDto(WarningDocumentEmployeeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDocumentEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<WarningDocumentEmployeeDto>(id);
        }
        #endregion

        #region WarningDto
        /// <summary>
        /// Warning rows. No argument is given to GetAll and nothing is filtered here.
        /// </summary>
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
        /// <summary>
        /// Warning update. Any exception from the repository propagates, since nothing here catches
        /// it.
        /// </summary>
        public bool UpdateWarningDto(WarningDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWarningDto(Guid id)
        {
            return GenericRepository.Delete<WarningDto>(id);
        }
        #endregion

        #region WorkInformationDto
        /// <summary>
        /// Work information rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Work information update, stamped before the save.
        /// </summary>
        public bool UpdateWorkInformationDto(WorkInformationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkInformationDto(Guid id)
        {
            return GenericRepository.Delete<WorkInformationDto>(id);
        }
        #endregion

        #region WorkResumeDto
        /// <summary>
        /// Work resume rows, copied into a new List.
        /// </summary>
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
        /// <summary>
        /// Work resume update. UpdatedAt is replaced whatever the caller had set.
        /// </summary>
        public bool UpdateWorkResumeDto(WorkResumeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkResumeDto(Guid id)
        {
            return GenericRepository.Delete<WorkResumeDto>(id);
        }
        #endregion

        #region WorkResumeExtraHourDto
        /// <summary>
        /// Extra-hour rows tied to work resumes, listed in full.
        /// </summary>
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
        /// <summary>
        /// WorkResumeExtraHourDto update, following the usual stamp-then-save order.
        /// </summary>
        public bool UpdateWorkResumeExtraHourDto(WorkResumeExtraHourDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteWorkResumeExtraHourDto(Guid id)
        {
            return GenericRepository.Delete<WorkResumeExtraHourDto>(id);
        }
        #endregion

        #region ZoneDto
        /// <summary>
        /// One of two lists in this file that pass a string to GetAll; the other is the
        /// vacation-configuration list, which passes "firstYear".
        /// </summary>
        public List<ZoneDto> GetAllZoneDto()
        {
            // ordered by name
            return GenericRepository.GetAll<ZoneDto>("name").ToList();
        }
        public ZoneDto GetZoneDto(Guid id)
        {
            return GenericRepository.Get<ZoneDto>(id);
        }
        /// <summary>
        /// Inserts a zone with its type inferred from the parameter. Nothing is stamped on insert.
        /// </summary>
        public bool AddZoneDto(ZoneDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        /// <summary>
        /// Zone update. The new UpdatedAt is visible on the caller's object right after the call.
        /// </summary>
        public bool UpdateZoneDto(ZoneDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteZoneDto(Guid id)
        {
            return GenericRepository.Delete<ZoneDto>(id);
        }
        #endregion

        #region ZoneGeofenceDto
        /// <summary>
        /// Zone geofence rows, listed without an argument to GetAll.
        /// </summary>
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
        /// <summary>
        /// Geofence update, stamped before the save.
        /// </summary>
        public bool UpdateZoneGeofenceDto(ZoneGeofenceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteZoneGeofenceDto(Guid id)
        {
            return GenericRepository.Delete<ZoneGeofenceDto>(id);
        }
        #endregion

        #region ZoneTaskManagementDto
        /// <summary>
        /// Rows linking zones to task management, listed in full.
        /// </summary>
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
        /// <summary>
        /// ZoneTaskManagementDto update, following the usual stamp-then-save order.
        /// </summary>
        public bool UpdateZoneTaskManagementDto(ZoneTaskManagementDto dto)
        {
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
        /// Audit entries are only ever added: there is no read, update or delete for them here.
        /// </summary>
        public bool AddAuditLogDto(AuditLogDto dto)
        {
            // Audit entries get no UpdatedAt stamp here. The object is inserted exactly as the
            // caller built it.
            return GenericRepository.Insert(dto);
        }
        #endregion

        #region EmployeeWorkCityDto
        /// <summary>
        /// Employee work-city rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Work-city update, stamped before the save.
        /// </summary>
        public bool UpdateEmployeeWorkCityDto(EmployeeWorkCityDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteEmployeeWorkCityDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeWorkCityDto>(id);
        }
        #endregion

        #region ParameterDto
        /// <summary>
        /// Parameter rows. GetAll is called with no argument, so every row comes back.
        /// </summary>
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
        /// <summary>
        /// Parameter update. It writes a new UpdatedAt onto the caller's object first.
        /// </summary>
        public bool UpdateParameterDto(ParameterDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteParameterDto(Guid id)
        {
            return GenericRepository.Delete<ParameterDto>(id);
        }
        #endregion

        #region ExpenseTypeDto
        /// <summary>
        /// Expense type rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Expense type update, following the usual stamp-then-save order.
        /// </summary>
        public bool UpdateExpenseTypeDto(ExpenseTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseTypeDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseTypeDto>(id);
        }
        #endregion

        #region ExpenseDto
        /// <summary>
        /// Expense rows, copied into a new List with no filtering.
        /// </summary>
        public List<ExpenseDto> GetAllExpenseDto()
        {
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
        /// <summary>
        /// Expense update. A false result still leaves the caller's object stamped.
        /// </summary>
        public bool UpdateExpenseDto(ExpenseDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseDto>(id);
        }
        #endregion

        #region ExpenseAttachmentDto
        /// <summary>
        /// Expense attachment rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Attachment update, stamped before the save.
        /// </summary>
        public bool UpdateExpenseAttachmentDto(ExpenseAttachmentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseAttachmentDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseAttachmentDto>(id);
        }
        #endregion

        #region ExpenseApprovalDto
        /// <summary>
        /// Expense approval rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Approval update. UpdatedAt is replaced before GenericRepository.Update runs.
        /// </summary>
        public bool UpdateExpenseApprovalDto(ExpenseApprovalDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteExpenseApprovalDto(Guid id)
        {
            return GenericRepository.Delete<ExpenseApprovalDto>(id);
        }
        #endregion

        #region ChatAttachmentDto
        /// <summary>
        /// Chat attachment rows, listed in full.
        /// </summary>
        public List<ChatAttachmentDto> GetAllChatAttachmentDto()
        {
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
        /// <summary>
        /// Chat attachment update, stamped before the save.
        /// </summary>
        public bool UpdateChatAttachmentDto(ChatAttachmentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatAttachmentDto(Guid id)
        {
            return GenericRepository.Delete<ChatAttachmentDto>(id);
        }
        #endregion

        #region ChatConversationParticipantDto
        /// <summary>
        /// Chat conversation participant rows, listed in full.
        /// </summary>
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
        /// <summary>
        /// Participant update, following the usual stamp-then-save order.
        /// </summary>
        public bool UpdateChatConversationParticipantDto(ChatConversationParticipantDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatConversationParticipantDto(Guid id)
        {
            return GenericRepository.Delete<ChatConversationParticipantDto>(id);
        }
        #endregion

        #region ChatConversationDto
        /// <summary>
        /// Only list, fetch and insert are declared for chat conversations, so nothing in this file
        /// stamps their UpdatedAt.
        /// </summary>
        public List<ChatConversationDto> GetAllChatConversationDto()
        {
            return GenericRepository.GetAll<ChatConversationDto>().ToList();
        }
        /// <summary>
        /// Reads one conversation by Guid and passes back the repository's result.
        /// </summary>
        public ChatConversationDto GetChatConversationDto(Guid id)
        {
            return GenericRepository.Get<ChatConversationDto>(id);
        }
        /// <summary>
        /// Inserts a conversation as passed, with its type inferred from the parameter.
        /// </summary>
        public bool AddChatConversationDto(ChatConversationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        #endregion


    }
}
