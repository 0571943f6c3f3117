/*
 * Gives list, single-fetch, insert, update and delete methods for a run of record types, from
 * sectors through user reasons. Each method is a one-line pass-through to GenericRepository, with
 * the record type as the generic argument. Reads by id and deletes take a Guid, and inserts and
 * updates take the whole record object; each returns the repository's result unchanged. Every
 * update sets UpdatedAt on the passed object with DateTime.Now before handing it over, so the
 * caller's instance carries the new stamp whatever the outcome. List methods copy the repository's
 * sequence into a List, and three of them pass a string argument to GetAll.
 */
using System;
using System.Collections.Generic;
using time.track.logic.Dtos;
using System.Linq;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Returns every sector record as a new List. It is the only list in this file that passes
        /// "number" to GetAll; the other two lists here that pass a string give "name".
        /// </summary>
        public List<SectorDto> GetAllSectorDto()
        {
            // ToList enumerates the repository's sequence at once, so any deferred work runs
            // inside this call. The caller gets a new list it can add to or remove from, but its
            // elements are the same objects the sequence produced.
            return GenericRepository.GetAll<SectorDto>("number").ToList();
        }

        /// <summary>
        /// Fetches one sector by its Guid key and returns whatever GenericRepository.Get yields.
        /// This wrapper does not check for an unknown id.
        /// </summary>
        public SectorDto GetSectorDto(Guid id)
        {
            return GenericRepository.Get<SectorDto>(id);
        }

        /// <summary>
        /// Inserts the record exactly as passed. Unlike the update path, nothing here sets
        /// UpdatedAt or any other field, so any stamps must already be set by the caller.
        /// </summary>
        public bool AddSectorDto(SectorDto dto)
        {
            return GenericRepository.Insert<SectorDto>(dto);
        }

        /// <summary>
        /// Stamps and saves a sector. The bool is GenericRepository.Update's own result, passed
        /// back unchanged.
        /// </summary>
        public bool UpdateSectorDto(SectorDto dto)
        {
            // The stamp is written to the caller's object before the repository is called. It
            // therefore stays changed even when Update returns false or throws, and a retry with
            // the same object gets a fresh stamp.
            dto.UpdatedAt = DateTime.Now;
            // Update receives the already-stamped object, so the new UpdatedAt goes to the
            // repository together with the caller's other edits.
            return GenericRepository.Update<SectorDto>(dto);
        }

        /// <summary>
        /// Deletes by Guid alone, so the caller needs only the key and not the record. The bool is
        /// what GenericRepository.Delete returned.
        /// </summary>
        public bool DeleteSectorDto(Guid id)
        {
            return GenericRepository.Delete<SectorDto>(id);
        }
        /// <summary>
        /// Sector-machine rows are listed through GetAll with no argument, unlike the sector list
        /// above, which passes "number".
        /// </summary>
        public List<SectorMachineDto> GetAllSectorMachineDto()
        {
            return GenericRepository.GetAll<SectorMachineDto>().ToList();
        }

        /// <summary>
        /// Single sector-machine lookup by key. This method keeps nothing between calls, so each
        /// call asks GenericRepository again.
        /// </summary>
        public SectorMachineDto GetSectorMachineDto(Guid id)
        {
            return GenericRepository.Get<SectorMachineDto>(id);
        }

        /// <summary>
        /// Insert path for sector machines. The dto is passed through untouched, so fields such as
        /// UpdatedAt keep whatever the caller set.
        /// </summary>
        public bool AddSectorMachineDto(SectorMachineDto dto)
        {
            return GenericRepository.Insert<SectorMachineDto>(dto);
        }

        public bool UpdateSectorMachineDto(SectorMachineDto dto)
        {
            // Uses the same stamp-then-save order as every update in this class. If UpdatedAt were
            // set after the call, the repository would see the old value.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<SectorMachineDto>(dto);
        }

        /// <summary>
        /// Removes a sector-machine row by key. The result is the repository's bool, with no
        /// further check here.
        /// </summary>
        public bool DeleteSectorMachineDto(Guid id)
        {
            return GenericRepository.Delete<SectorMachineDto>(id);
        }
        /// <summary>
        /// Skill list. Like most lists in this file, it gives GetAll no argument.
        /// </summary>
        public List<SkillDto> GetAllSkillDto()
        {
            return GenericRepository.GetAll<SkillDto>().ToList();
        }

        /// <summary>
        /// Reads one skill by Guid. This wrapper adds no validation of the id.
        /// </summary>
        public SkillDto GetSkillDto(Guid id)
        {
            return GenericRepository.Get<SkillDto>(id);
        }

        public bool AddSkillDto(SkillDto dto)
        {
            return GenericRepository.Insert<SkillDto>(dto);
        }

        /// <summary>
        /// Skill updates overwrite UpdatedAt with the value of DateTime.Now, whatever the caller
        /// had placed there.
        /// </summary>
        public bool UpdateSkillDto(SkillDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<SkillDto>(dto);
        }

        public bool DeleteSkillDto(Guid id)
        {
            return GenericRepository.Delete<SkillDto>(id);
        }
        /// <summary>
        /// Returns all SsElementDto rows in a fresh List. Each call builds a new list, so two
        /// callers never share one list instance.
        /// </summary>
        public List<SsElementDto> GetAllSsElementDto()
        {
            return GenericRepository.GetAll<SsElementDto>().ToList();
        }

        public SsElementDto GetSsElementDto(Guid id)
        {
            return GenericRepository.Get<SsElementDto>(id);
        }

        public bool AddSsElementDto(SsElementDto dto)
        {
            return GenericRepository.Insert<SsElementDto>(dto);
        }

        /// <summary>
        /// As with the other types, an update always replaces UpdatedAt on SsElementDto, so a
        /// caller cannot save a timestamp of its own choosing through this method.
        /// </summary>
        public bool UpdateSsElementDto(SsElementDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<SsElementDto>(dto);
        }

        public bool DeleteSsElementDto(Guid id)
        {
            return GenericRepository.Delete<SsElementDto>(id);
        }
        /// <summary>
        /// ToList reads every statistic row into memory in one go, so the whole set is held at
        /// once, however many rows the repository yields.
        /// </summary>
        public List<StatisticDto> GetAllStatisticDto()
        {
            return GenericRepository.GetAll<StatisticDto>().ToList();
        }

        public StatisticDto GetStatisticDto(Guid id)
        {
            return GenericRepository.Get<StatisticDto>(id);
        }

        public bool AddStatisticDto(StatisticDto dto)
        {
            return GenericRepository.Insert<StatisticDto>(dto);
        }

        /// <summary>
        /// Because the same dto instance is changed, any code holding a reference to it sees the
        /// new UpdatedAt as soon as this returns.
        /// </summary>
        public bool UpdateStatisticDto(StatisticDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<StatisticDto>(dto);
        }

        public bool DeleteStatisticDto(Guid id)
        {
            return GenericRepository.Delete<StatisticDto>(id);
        }
        /// <summary>
        /// Lists system-audit rows. This wrapper applies no filter, so every row the repository
        /// yields is returned.
        /// </summary>
        public List<SystemAuditDto> GetAllSystemAuditDto()
        {
            return GenericRepository.GetAll<SystemAuditDto>().ToList();
        }

        public SystemAuditDto GetSystemAuditDto(Guid id)
        {
            return GenericRepository.Get<SystemAuditDto>(id);
        }

        public bool AddSystemAuditDto(SystemAuditDto dto)
        {
            return GenericRepository.Insert<SystemAuditDto>(dto);
        }

        /// <summary>
        /// System-audit records are updated the same way as any other type, with the usual
        /// UpdatedAt stamp before the save.
        /// </summary>
        public bool UpdateSystemAuditDto(SystemAuditDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<SystemAuditDto>(dto);
        }

        public bool DeleteSystemAuditDto(Guid id)
        {
            return GenericRepository.Delete<SystemAuditDto>(id);
        }
        public List<SystemAuditTypeDto> GetAllSystemAuditTypeDto()
        {
            return GenericRepository.GetAll<SystemAuditTypeDto>().ToList();
        }

        public SystemAuditTypeDto GetSystemAuditTypeDto(Guid id)
        {
            return GenericRepository.Get<SystemAuditTypeDto>(id);
        }

        public bool AddSystemAuditTypeDto(SystemAuditTypeDto dto)
        {
            return GenericRepository.Insert<SystemAuditTypeDto>(dto);
        }

        /// <summary>
        /// Audit-type update follows the shared pattern: stamp the object, then pass it to
        /// GenericRepository.Update and return its bool.
        /// </summary>
        public bool UpdateSystemAuditTypeDto(SystemAuditTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<SystemAuditTypeDto>(dto);
        }

        public bool DeleteSystemAuditTypeDto(Guid id)
        {
            return GenericRepository.Delete<SystemAuditTypeDto>(id);
        }
        /// <summary>
        /// One of the three lists in this file that pass a string to GetAll. Here the string is
        /// "name", the same value the training list uses.
        /// </summary>
        public List<TaskManagementDto> GetAllTaskManagementDto()
        {
            return GenericRepository.GetAll<TaskManagementDto>("name").ToList();
        }

        public TaskManagementDto GetTaskManagementDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementDto>(id);
        }

        public bool AddTaskManagementDto(TaskManagementDto dto)
        {
            return GenericRepository.Insert<TaskManagementDto>(dto);
        }

        /// <summary>
        /// Task-management update. The UpdatedAt value comes from DateTime.Now, which carries
        /// DateTimeKind.Local.
        /// </summary>
        public bool UpdateTaskManagementDto(TaskManagementDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementDto>(dto);
        }

        public bool DeleteTaskManagementDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementDto>(id);
        }
        /// <summary>
        /// Returns all TaskManagementEmployeeOrMachineMovementDto rows, with no argument given to
        /// GetAll.
        /// </summary>
        public List<TaskManagementEmployeeOrMachineMovementDto> GetAllTaskManagementEmployeeOrMachineMovementDto()
        {
            return GenericRepository.GetAll<TaskManagementEmployeeOrMachineMovementDto>().ToList();
        }

        public TaskManagementEmployeeOrMachineMovementDto GetTaskManagementEmployeeOrMachineMovementDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementEmployeeOrMachineMovementDto>(id);
        }

        public bool AddTaskManagementEmployeeOrMachineMovementDto(TaskManagementEmployeeOrMachineMovementDto dto)
        {
            return GenericRepository.Insert<TaskManagementEmployeeOrMachineMovementDto>(dto);
        }

        /// <summary>
        /// Stamps and saves one movement row. If the result is false, the caller's object has
        /// already been stamped.
        /// </summary>
        public bool UpdateTaskManagementEmployeeOrMachineMovementDto(TaskManagementEmployeeOrMachineMovementDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementEmployeeOrMachineMovementDto>(dto);
        }

        public bool DeleteTaskManagementEmployeeOrMachineMovementDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementEmployeeOrMachineMovementDto>(id);
        }
        /// <summary>
        /// TaskManagementMovimentDto is a separate type from the employee-or-machine movement
        /// above, and it has its own list, get, add, update and delete.
        /// </summary>
        public List<TaskManagementMovimentDto> GetAllTaskManagementMovimentDto()
        {
            return GenericRepository.GetAll<TaskManagementMovimentDto>().ToList();
        }

        public TaskManagementMovimentDto GetTaskManagementMovimentDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementMovimentDto>(id);
        }

        public bool AddTaskManagementMovimentDto(TaskManagementMovimentDto dto)
        {
            return GenericRepository.Insert<TaskManagementMovimentDto>(dto);
        }

        /// <summary>
        /// The moviment update follows the same stamp-then-save order as the rest.
        /// </summary>
        public bool UpdateTaskManagementMovimentDto(TaskManagementMovimentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementMovimentDto>(dto);
        }

        public bool DeleteTaskManagementMovimentDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementMovimentDto>(id);
        }
        public List<TaskManagementProfileDto> GetAllTaskManagementProfileDto()
        {
            return GenericRepository.GetAll<TaskManagementProfileDto>().ToList();
        }

        public TaskManagementProfileDto GetTaskManagementProfileDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementProfileDto>(id);
        }

        public bool AddTaskManagementProfileDto(TaskManagementProfileDto dto)
        {
            return GenericRepository.Insert<TaskManagementProfileDto>(dto);
        }

        /// <summary>
        /// Profile update. UpdatedAt is always overwritten here, so any value the caller set on it
        /// is lost.
        /// </summary>
        public bool UpdateTaskManagementProfileDto(TaskManagementProfileDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementProfileDto>(dto);
        }

        public bool DeleteTaskManagementProfileDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementProfileDto>(id);
        }
        /// <summary>
        /// Task-management sector rows, listed without an argument to GetAll.
        /// </summary>
        public List<TaskManagementSectorDto> GetAllTaskManagementSectorDto()
        {
            return GenericRepository.GetAll<TaskManagementSectorDto>().ToList();
        }

        public TaskManagementSectorDto GetTaskManagementSectorDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementSectorDto>(id);
        }

        public bool AddTaskManagementSectorDto(TaskManagementSectorDto dto)
        {
            return GenericRepository.Insert<TaskManagementSectorDto>(dto);
        }

        /// <summary>
        /// Task-management sector update, stamped before saving like every other update.
        /// </summary>
        public bool UpdateTaskManagementSectorDto(TaskManagementSectorDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementSectorDto>(dto);
        }

        public bool DeleteTaskManagementSectorDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementSectorDto>(id);
        }

        /// <summary>
        /// Task-management unit list. Each call builds a new List from the repository's sequence.
        /// </summary>
        public List<TaskManagementUnitDto> GetAllTaskManagementUnitDto()
        {
            return GenericRepository.GetAll<TaskManagementUnitDto>().ToList();
        }

        public TaskManagementUnitDto GetTaskManagementUnitDto(Guid id)
        {
            return GenericRepository.Get<TaskManagementUnitDto>(id);
        }

        public bool AddTaskManagementUnitDto(TaskManagementUnitDto dto)
        {
            return GenericRepository.Insert<TaskManagementUnitDto>(dto);
        }

        /// <summary>
        /// Stamps UpdatedAt and then returns Update's bool. There is no try/catch here, so an
        /// exception from the repository passes straight up to the caller.
        /// </summary>
        public bool UpdateTaskManagementUnitDto(TaskManagementUnitDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TaskManagementUnitDto>(dto);
        }

        public bool DeleteTaskManagementUnitDto(Guid id)
        {
            return GenericRepository.Delete<TaskManagementUnitDto>(id);
        }

        /// <summary>
        /// Telework picture list. ToList loads every row into memory at once.
        /// </summary>
        public List<TeleworkPictureDto> GetAllTeleworkPictureDto()
        {
            return GenericRepository.GetAll<TeleworkPictureDto>().ToList();
        }

        public TeleworkPictureDto GetTeleworkPictureDto(Guid id)
        {
            return GenericRepository.Get<TeleworkPictureDto>(id);
        }

        public bool AddTeleworkPictureDto(TeleworkPictureDto dto)
        {
            return GenericRepository.Insert<TeleworkPictureDto>(dto);
        }

        /// <summary>
        /// Telework picture update, following the same stamp-then-save rule.
        /// </summary>
        public bool UpdateTeleworkPictureDto(TeleworkPictureDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TeleworkPictureDto>(dto);
        }

        public bool DeleteTeleworkPictureDto(Guid id)
        {
            return GenericRepository.Delete<TeleworkPictureDto>(id);
        }
        /// <summary>
        /// Tracking-request list, returned without any filter.
        /// </summary>
        public List<TrackingRequestDto> GetAllTrackingRequestDto()
        {
            return GenericRepository.GetAll<TrackingRequestDto>().ToList();
        }

        public TrackingRequestDto GetTrackingRequestDto(Guid id)
        {
            return GenericRepository.Get<TrackingRequestDto>(id);
        }

        public bool AddTrackingRequestDto(TrackingRequestDto dto)
        {
            return GenericRepository.Insert<TrackingRequestDto>(dto);
        }

        /// <summary>
        /// Tracking-request update. UpdatedAt is set on the object before it reaches the
        /// repository.
        /// </summary>
        public bool UpdateTrackingRequestDto(TrackingRequestDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TrackingRequestDto>(dto);
        }

        public bool DeleteTrackingRequestDto(Guid id)
        {
            return GenericRepository.Delete<TrackingRequestDto>(id);
        }
        /// <summary>
        /// Trainings are listed with "name" passed to GetAll, the same argument as the
        /// task-management list.
        /// </summary>
        public List<TrainingDto> GetAllTrainingDto()
        {
            return GenericRepository.GetAll<TrainingDto>("name").ToList();
        }

        public TrainingDto GetTrainingDto(Guid id)
        {
            return GenericRepository.Get<TrainingDto>(id);
        }

        public bool AddTrainingDto(TrainingDto dto)
        {
            return GenericRepository.Insert<TrainingDto>(dto);
        }

        /// <summary>
        /// Training update. The stamp replaces any UpdatedAt the caller set.
        /// </summary>
        public bool UpdateTrainingDto(TrainingDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TrainingDto>(dto);
        }

        public bool DeleteTrainingDto(Guid id)
        {
            return GenericRepository.Delete<TrainingDto>(id);
        }
        /// <summary>
        /// Extra-hour types per country, listed with no GetAll argument.
        /// </summary>
        public List<TypeExtraHourByCountryDto> GetAllTypeExtraHourByCountryDto()
        {
            return GenericRepository.GetAll<TypeExtraHourByCountryDto>().ToList();
        }

        public TypeExtraHourByCountryDto GetTypeExtraHourByCountryDto(Guid id)
        {
            return GenericRepository.Get<TypeExtraHourByCountryDto>(id);
        }

        public bool AddTypeExtraHourByCountryDto(TypeExtraHourByCountryDto dto)
        {
            return GenericRepository.Insert<TypeExtraHourByCountryDto>(dto);
        }

        /// <summary>
        /// Update for a per-country extra-hour type, stamped first like every other update.
        /// </summary>
        public bool UpdateTypeExtraHourByCountryDto(TypeExtraHourByCountryDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TypeExtraHourByCountryDto>(dto);
        }

        public bool DeleteTypeExtraHourByCountryDto(Guid id)
        {
            return GenericRepository.Delete<TypeExtraHourByCountryDto>(id);
        }
        /// <summary>
        /// Extra-hour types, a type separate from the per-country list above and with its own five
        /// methods.
        /// </summary>
        public List<TypeExtraHourDto> GetAllTypeExtraHourDto()
        {
            return GenericRepository.GetAll<TypeExtraHourDto>().ToList();
        }

        public TypeExtraHourDto GetTypeExtraHourDto(Guid id)
        {
            return GenericRepository.Get<TypeExtraHourDto>(id);
        }

        public bool AddTypeExtraHourDto(TypeExtraHourDto dto)
        {
            return GenericRepository.Insert<TypeExtraHourDto>(dto);
        }

        /// <summary>
        /// Extra-hour type update. It changes the caller's object and then saves it.
        /// </summary>
        public bool UpdateTypeExtraHourDto(TypeExtraHourDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TypeExtraHourDto>(dto);
        }

        public bool DeleteTypeExtraHourDto(Guid id)
        {
            return GenericRepository.Delete<TypeExtraHourDto>(id);
        }
        /// <summary>
        /// TypeHourPackageRealDto rows, copied into a new List.
        /// </summary>
        public List<TypeHourPackageRealDto> GetAllTypeHourPackageRealDto()
        {
            return GenericRepository.GetAll<TypeHourPackageRealDto>().ToList();
        }

        public TypeHourPackageRealDto GetTypeHourPackageRealDto(Guid id)
        {
            return GenericRepository.Get<TypeHourPackageRealDto>(id);
        }

        public bool AddTypeHourPackageRealDto(TypeHourPackageRealDto dto)
        {
            return GenericRepository.Insert<TypeHourPackageRealDto>(dto);
        }

        /// <summary>
        /// Hour-package update. It sets UpdatedAt from DateTime.Now and returns the repository's
        /// bool.
        /// </summary>
        public bool UpdateTypeHourPackageRealDto(TypeHourPackageRealDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<TypeHourPackageRealDto>(dto);
        }

        public bool DeleteTypeHourPackageRealDto(Guid id)
        {
            return GenericRepository.Delete<TypeHourPackageRealDto>(id);
        }
        /// <summary>
        /// User cost-center rows, with no argument to GetAll and no filtering here.
        /// </summary>
        public List<UserCostCenterDto> GetAllUserCostCenterDto()
        {
            return GenericRepository.GetAll<UserCostCenterDto>().ToList();
        }

        public UserCostCenterDto GetUserCostCenterDto(Guid id)
        {
            return GenericRepository.Get<UserCostCenterDto>(id);
        }

        public bool AddUserCostCenterDto(UserCostCenterDto dto)
        {
            return GenericRepository.Insert<UserCostCenterDto>(dto);
        }

        /// <summary>
        /// Cost-center link update, stamped before the save.
        /// </summary>
        public bool UpdateUserCostCenterDto(UserCostCenterDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserCostCenterDto>(dto);
        }

        public bool DeleteUserCostCenterDto(Guid id)
        {
            return GenericRepository.Delete<UserCostCenterDto>(id);
        }
        /// <summary>
        /// User department rows, listed in full.
        /// </summary>
        public List<UserDepartmentDto> GetAllUserDepartmentDto()
        {
            return GenericRepository.GetAll<UserDepartmentDto>().ToList();
        }

        public UserDepartmentDto GetUserDepartmentDto(Guid id)
        {
            return GenericRepository.Get<UserDepartmentDto>(id);
        }

        public bool AddUserDepartmentDto(UserDepartmentDto dto)
        {
            return GenericRepository.Insert<UserDepartmentDto>(dto);
        }

        /// <summary>
        /// Department link update. The caller's dto leaves this method with a new UpdatedAt.
        /// </summary>
        public bool UpdateUserDepartmentDto(UserDepartmentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserDepartmentDto>(dto);
        }

        public bool DeleteUserDepartmentDto(Guid id)
        {
            return GenericRepository.Delete<UserDepartmentDto>(id);
        }
        /// <summary>
        /// User device rows, listed in full.
        /// </summary>
        public List<UserDeviceDto> GetAllUserDeviceDto()
        {
            return GenericRepository.GetAll<UserDeviceDto>().ToList();
        }

        public UserDeviceDto GetUserDeviceDto(Guid id)
        {
            return GenericRepository.Get<UserDeviceDto>(id);
        }

        public bool AddUserDeviceDto(UserDeviceDto dto)
        {
            return GenericRepository.Insert<UserDeviceDto>(dto);
        }

        /// <summary>
        /// Device update, following the same stamp-then-save order.
        /// </summary>
        public bool UpdateUserDeviceDto(UserDeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserDeviceDto>(dto);
        }

        public bool DeleteUserDeviceDto(Guid id)
        {
            return GenericRepository.Delete<UserDeviceDto>(id);
        }
        /// <summary>
        /// Lists all user records. This wrapper does no filtering, so every user the repository
        /// yields is returned.
        /// </summary>
        public List<UserDto> GetAllUserDto()
        {
            return GenericRepository.GetAll<UserDto>().ToList();
        }

        public UserDto GetUserDto(Guid id)
        {
            return GenericRepository.Get<UserDto>(id);
        }

        public bool AddUserDto(UserDto dto)
        {
            return GenericRepository.Insert<UserDto>(dto);
        }

        /// <summary>
        /// User update. UpdatedAt is overwritten, and all other fields go to the repository as the
        /// caller left them.
        /// </summary>
        public bool UpdateUserDto(UserDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserDto>(dto);
        }

        public bool DeleteUserDto(Guid id)
        {
            return GenericRepository.Delete<UserDto>(id);
        }
        /// <summary>
        /// User function rows, listed in full.
        /// </summary>
        public List<UserFunctionDto> GetAllUserFunctionDto()
        {
            return GenericRepository.GetAll<UserFunctionDto>().ToList();
        }

        public UserFunctionDto GetUserFunctionDto(Guid id)
        {
            return GenericRepository.Get<UserFunctionDto>(id);
        }

        public bool AddUserFunctionDto(UserFunctionDto dto)
        {
            return GenericRepository.Insert<UserFunctionDto>(dto);
        }

        /// <summary>
        /// User function update, stamped before the save.
        /// </summary>
        public bool UpdateUserFunctionDto(UserFunctionDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserFunctionDto>(dto);
        }

        public bool DeleteUserFunctionDto(Guid id)
        {
            return GenericRepository.Delete<UserFunctionDto>(id);
        }
        /// <summary>
        /// UserInDeviceDto rows, listed in full.
        /// </summary>
        public List<UserInDeviceDto> GetAllUserInDeviceDto()
        {
            return GenericRepository.GetAll<UserInDeviceDto>().ToList();
        }

        public UserInDeviceDto GetUserInDeviceDto(Guid id)
        {
            return GenericRepository.Get<UserInDeviceDto>(id);
        }

        public bool AddUserInDeviceDto(UserInDeviceDto dto)
        {
            return GenericRepository.Insert<UserInDeviceDto>(dto);
        }

        /// <summary>
        /// UserInDeviceDto update. The stamp is set on the caller's object first.
        /// </summary>
        public bool UpdateUserInDeviceDto(UserInDeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserInDeviceDto>(dto);
        }

        public bool DeleteUserInDeviceDto(Guid id)
        {
            return GenericRepository.Delete<UserInDeviceDto>(id);
        }
        /// <summary>
        /// Reads all user reasons. This file holds the list, get, add and update for them, while
        /// DeleteUserReasonDto is declared in the other partial declaration of DataLayerDtos.
        /// </summary>
        public List<UserReasonDto> GetAllUserReasonDto()
        {
            return GenericRepository.GetAll<UserReasonDto>().ToList();
        }

        /// <summary>
        /// Fetches one user reason by Guid and passes back the repository's result as is.
        /// </summary>
        public UserReasonDto GetUserReasonDto(Guid id)
        {
            return GenericRepository.Get<UserReasonDto>(id);
        }

        /// <summary>
        /// Inserts a user reason unchanged. No timestamp is set on the insert path.
        /// </summary>
        public bool AddUserReasonDto(UserReasonDto dto)
        {
            return GenericRepository.Insert<UserReasonDto>(dto);
        }

        public bool UpdateUserReasonDto(UserReasonDto dto)
        {
            // Stamps the reason before saving, as every update in this class does.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<UserReasonDto>(dto);
        }
    }
}
