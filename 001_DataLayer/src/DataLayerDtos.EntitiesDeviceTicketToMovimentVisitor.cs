/*
 * Provides create, read, update and delete operations for device, door, employee, factory, gate,
 * group, LED panel, plate-reader and movement records. Each call is forwarded to GenericRepository
 * with the record's DTO type as the generic argument. Results, booleans and lookups come straight
 * back from the repository, so that layer decides what counts as success, a missing id or a
 * duplicate. The one piece of logic added here is in most Update methods, which overwrite the
 * DTO's UpdatedAt with the local clock before passing it on. These methods keep no state and need
 * no particular call order between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using DataLayer.Repositories;
namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Removes a record by key alone, without loading or stamping a DTO first, so the
        /// repository's Delete decides whether a row with this Guid existed and its boolean is
        /// returned unchanged.
        /// </summary>
        public bool DeleteDeviceSynchronizationDto(Guid id)
        {
            return GenericRepository.Delete<DeviceSynchronizationDto>(id);
        }

        /// <summary>
        /// ToList enumerates the repository sequence right here, so the caller gets a List it can
        /// count, index and modify without the repository enumeration running again; an empty
        /// sequence gives an empty list.
        /// </summary>
        public List<DeviceTicketDto> GetAllDeviceTicketDto()
        {
            return GenericRepository.GetAll<DeviceTicketDto>().ToList();
        }

        /// <summary>
        /// Looks up a single record by Guid; whatever the repository does for an unknown id reaches
        /// the caller unchanged, because nothing here checks the result before returning it.
        /// </summary>
        public DeviceTicketDto GetDeviceTicketDto(Guid id)
        {
            return GenericRepository.Get<DeviceTicketDto>(id);
        }

        /// <summary>
        /// The DTO goes to Insert exactly as given: this layer sets neither UpdatedAt nor any key,
        /// so those fields must already hold the intended values or be filled in by the repository.
        /// </summary>
        public bool AddDeviceTicketDto(DeviceTicketDto dto)
        {
            return GenericRepository.Insert<DeviceTicketDto>(dto);
        }

        public bool UpdateDeviceTicketDto(DeviceTicketDto dto)
        {
            // The stamp is written onto the caller's own object before the repository runs, so it
            // stays changed even if Update returns false or throws; a DTO passed in at 14:05 local
            // time carries UpdatedAt 14:05 afterwards whatever the store did with it.
            dto.UpdatedAt = DateTime.Now;

            // Every other field is sent as the caller left it; this method does not read the
            // stored row first, so it adds only the timestamp and does no merging.
            return GenericRepository.Update<DeviceTicketDto>(dto);
        }

        public bool DeleteDeviceTicketDto(Guid id)
        {
            // Delete is given only the key, so the caller does not need to fetch the ticket first,
            // and no timestamp is written on removal.
            return GenericRepository.Delete<DeviceTicketDto>(id);
        }

        public List<DeviceTimeZoneDto> GetAllDeviceTimeZoneDto()
        {
            // Everything GetAll yields is copied into the list, with no filtering or paging at
            // this level, so the size of the result follows the size of the stored time-zone set.
            return GenericRepository.GetAll<DeviceTimeZoneDto>().ToList();
        }

        public DeviceTimeZoneDto GetDeviceTimeZoneDto(Guid id)
        {
            return GenericRepository.Get<DeviceTimeZoneDto>(id);
        }

        public bool AddDeviceTimeZoneDto(DeviceTimeZoneDto dto)
        {
            return GenericRepository.Insert<DeviceTimeZoneDto>(dto);
        }

        public bool UpdateDeviceTimeZoneDto(DeviceTimeZoneDto dto)
        {
            // DateTime.Now is the local time of the machine running this code, not UTC, so
            // UpdatedAt values written from machines in different zones, or across a
            // daylight-saving change, reflect each writer's own clock.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<DeviceTimeZoneDto>(dto);
        }

        public bool DeleteDeviceTimeZoneDto(Guid id)
        {
            return GenericRepository.Delete<DeviceTimeZoneDto>(id);
        }

        public List<DiscountResumeDto> GetAllDiscountResumeDto()
        {
            return GenericRepository.GetAll<DiscountResumeDto>().ToList();
        }

        public DiscountResumeDto GetDiscountResumeDto(Guid id)
        {
            return GenericRepository.Get<DiscountResumeDto>(id);
        }

        public bool AddDiscountResumeDto(DiscountResumeDto dto)
        {
            return GenericRepository.Insert<DiscountResumeDto>(dto);
        }

        public bool UpdateDiscountResumeDto(DiscountResumeDto dto)
        {
            // Each call re-stamps the object, so saving the same discount summary twice leaves
            // UpdatedAt at the second call's time, recording the latest save rather than the first
            // change.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<DiscountResumeDto>(dto);
        }

        public bool DeleteDiscountResumeDto(Guid id)
        {
            return GenericRepository.Delete<DiscountResumeDto>(id);
        }

        public List<DoorDto> GetAllDoorDto()
        {
            // ToList builds a new List on each call, so two callers never share one list object,
            // even when the records inside are the same.
            return GenericRepository.GetAll<DoorDto>().ToList();
        }

        public DoorDto GetDoorDto(Guid id)
        {
            return GenericRepository.Get<DoorDto>(id);
        }

        public bool AddDoorDto(DoorDto dto)
        {
            // A false return is the only failure signal passed back here; this method does not
            // alter the door DTO, so the same object is still in its original state after a failed
            // insert.
            return GenericRepository.Insert<DoorDto>(dto);
        }

        public bool UpdateDoorDto(DoorDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<DoorDto>(dto);
        }

        public bool DeleteDoorDto(Guid id)
        {
            return GenericRepository.Delete<DoorDto>(id);
        }

        public List<DoorSoundDto> GetAllDoorSoundDto()
        {
            return GenericRepository.GetAll<DoorSoundDto>().ToList();
        }

        public DoorSoundDto GetDoorSoundDto(Guid id)
        {
            return GenericRepository.Get<DoorSoundDto>(id);
        }

        public bool AddDoorSoundDto(DoorSoundDto dto)
        {
            return GenericRepository.Insert<DoorSoundDto>(dto);
        }

        public bool UpdateDoorSoundDto(DoorSoundDto dto)
        {
            // If the DTO type is a reference type and dto is null, the assignment below throws
            // NullReferenceException before the repository is reached, so a null never arrives at
            // GenericRepository.Update from this path.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<DoorSoundDto>(dto);
        }

        public bool DeleteDoorSoundDto(Guid id)
        {
            return GenericRepository.Delete<DoorSoundDto>(id);
        }

        public List<DoorTypeDto> GetAllDoorTypeDto()
        {
            return GenericRepository.GetAll<DoorTypeDto>().ToList();
        }

        public DoorTypeDto GetDoorTypeDto(Guid id)
        {
            return GenericRepository.Get<DoorTypeDto>(id);
        }

        public bool AddDoorTypeDto(DoorTypeDto dto)
        {
            return GenericRepository.Insert<DoorTypeDto>(dto);
        }

        public bool UpdateDoorTypeDto(DoorTypeDto dto)
        {
            // The timestamp is set even when no other field has changed, so saving an unchanged
            // door type still moves UpdatedAt forward.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<DoorTypeDto>(dto);
        }

        public bool DeleteDoorTypeDto(Guid id)
        {
            return GenericRepository.Delete<DoorTypeDto>(id);
        }

        public List<EmployeeDependencyDto> GetAllEmployeeDependencyDto()
        {
            return GenericRepository.GetAll<EmployeeDependencyDto>().ToList();
        }

        public EmployeeDependencyDto GetEmployeeDependencyDto(Guid id)
        {
            return GenericRepository.Get<EmployeeDependencyDto>(id);
        }

        public bool AddEmployeeDependencyDto(EmployeeDependencyDto dto)
        {
            return GenericRepository.Insert<EmployeeDependencyDto>(dto);
        }

        public bool UpdateEmployeeDependencyDto(EmployeeDependencyDto dto)
        {
            // The clock is read once per call, so the stored UpdatedAt is the moment this method
            // ran, not the moment the repository finished writing.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeDependencyDto>(dto);
        }

        public bool DeleteEmployeeDependencyDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeDependencyDto>(id);
        }

        public List<EmployeeDoorDto> GetAllEmployeeDoorDto()
        {
            return GenericRepository.GetAll<EmployeeDoorDto>().ToList();
        }

        public EmployeeDoorDto GetEmployeeDoorDto(Guid id)
        {
            return GenericRepository.Get<EmployeeDoorDto>(id);
        }

        public bool AddEmployeeDoorDto(EmployeeDoorDto dto)
        {
            return GenericRepository.Insert<EmployeeDoorDto>(dto);
        }

        public bool UpdateEmployeeDoorDto(EmployeeDoorDto dto)
        {
            // Because the method writes to dto itself, any other holder of the same object, such
            // as a list returned earlier by GetAllEmployeeDoorDto, sees the new UpdatedAt at once.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeDoorDto>(dto);
        }

        public bool DeleteEmployeeDoorDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeDoorDto>(id);
        }

        public List<EmployeeQRCodeDto> GetAllEmployeeQRCodeDto()
        {
            return GenericRepository.GetAll<EmployeeQRCodeDto>().ToList();
        }

        public EmployeeQRCodeDto GetEmployeeQRCodeDto(Guid id)
        {
            return GenericRepository.Get<EmployeeQRCodeDto>(id);
        }

        public bool AddEmployeeQRCodeDto(EmployeeQRCodeDto dto)
        {
            return GenericRepository.Insert<EmployeeQRCodeDto>(dto);
        }

        public bool UpdateEmployeeQRCodeDto(EmployeeQRCodeDto dto)
        {
            // Stamping must come before the repository call: if the order were reversed, the old
            // timestamp would be persisted and the new one would exist only in memory.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeQRCodeDto>(dto);
        }

        public bool DeleteEmployeeQRCodeDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeQRCodeDto>(id);
        }

        public List<EmployeeToDeleteDto> GetAllEmployeeToDeleteDto()
        {
            return GenericRepository.GetAll<EmployeeToDeleteDto>().ToList();
        }

        public EmployeeToDeleteDto GetEmployeeToDeleteDto(Guid id)
        {
            return GenericRepository.Get<EmployeeToDeleteDto>(id);
        }

        public bool AddEmployeeToDeleteDto(EmployeeToDeleteDto dto)
        {
            return GenericRepository.Insert<EmployeeToDeleteDto>(dto);
        }

        /// <summary>
        /// Unlike the neighbouring Update methods, this one leaves UpdatedAt untouched, so the
        /// stored value is whatever the caller set or the object already held.
        /// </summary>
        public bool UpdateEmployeeToDeleteDto(EmployeeToDeleteDto dto)
        {
            // The DTO goes to the repository exactly as received; no field is changed by this
            // layer for this type.
            return GenericRepository.Update<EmployeeToDeleteDto>(dto);
        }

        public bool DeleteEmployeeToDeleteDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeToDeleteDto>(id);
        }

        public List<EmployeeToReactivateDto> GetAllEmployeeToReactivateDto()
        {
            return GenericRepository.GetAll<EmployeeToReactivateDto>().ToList();
        }

        public EmployeeToReactivateDto GetEmployeeToReactivateDto(Guid id)
        {
            return GenericRepository.Get<EmployeeToReactivateDto>(id);
        }

        public bool AddEmployeeToReactivateDto(EmployeeToReactivateDto dto)
        {
            return GenericRepository.Insert<EmployeeToReactivateDto>(dto);
        }

        /// <summary>
        /// As with the employee-to-delete records, no timestamp is set here, so a changed UpdatedAt
        /// reaches the store only if the caller set it.
        /// </summary>
        public bool UpdateEmployeeToReactivateDto(EmployeeToReactivateDto dto)
        {
            return GenericRepository.Update<EmployeeToReactivateDto>(dto);
        }

        public bool DeleteEmployeeToReactivateDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeToReactivateDto>(id);
        }

        public List<FactoryPlateCorrectedDto> GetAllFactoryPlateCorrectedDto()
        {
            return GenericRepository.GetAll<FactoryPlateCorrectedDto>().ToList();
        }

        public FactoryPlateCorrectedDto GetFactoryPlateCorrectedDto(Guid id)
        {
            return GenericRepository.Get<FactoryPlateCorrectedDto>(id);
        }

        public bool AddFactoryPlateCorrectedDto(FactoryPlateCorrectedDto dto)
        {
            return GenericRepository.Insert<FactoryPlateCorrectedDto>(dto);
        }

        public bool UpdateFactoryPlateCorrectedDto(FactoryPlateCorrectedDto dto)
        {
            // Stamping resumes for this type: the corrected-plate DTO gets the current local time
            // before it is written.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FactoryPlateCorrectedDto>(dto);
        }

        public bool DeleteFactoryPlateCorrectedDto(Guid id)
        {
            return GenericRepository.Delete<FactoryPlateCorrectedDto>(id);
        }

        public List<FactoryPlatePairDto> GetAllFactoryPlatePairDto()
        {
            return GenericRepository.GetAll<FactoryPlatePairDto>().ToList();
        }

        public FactoryPlatePairDto GetFactoryPlatePairDto(Guid id)
        {
            return GenericRepository.Get<FactoryPlatePairDto>(id);
        }

        public bool AddFactoryPlatePairDto(FactoryPlatePairDto dto)
        {
            return GenericRepository.Insert<FactoryPlatePairDto>(dto);
        }

        public bool UpdateFactoryPlatePairDto(FactoryPlatePairDto dto)
        {
            // The timestamp comes from this process's clock at call time, so it can differ from
            // any time the database itself records for the same write.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FactoryPlatePairDto>(dto);
        }

        public bool DeleteFactoryPlatePairDto(Guid id)
        {
            return GenericRepository.Delete<FactoryPlatePairDto>(id);
        }

        public List<FactoryRegisterVehicleDto> GetAllFactoryRegisterVehicleDto()
        {
            return GenericRepository.GetAll<FactoryRegisterVehicleDto>().ToList();
        }

        public FactoryRegisterVehicleDto GetFactoryRegisterVehicleDto(Guid id)
        {
            return GenericRepository.Get<FactoryRegisterVehicleDto>(id);
        }

        public bool AddFactoryRegisterVehicleDto(FactoryRegisterVehicleDto dto)
        {
            return GenericRepository.Insert<FactoryRegisterVehicleDto>(dto);
        }

        public bool UpdateFactoryRegisterVehicleDto(FactoryRegisterVehicleDto dto)
        {
            // The registered-vehicle DTO is stamped and then passed on whole; the method returns
            // the repository's boolean without inspecting it.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FactoryRegisterVehicleDto>(dto);
        }

        public bool DeleteFactoryRegisterVehicleDto(Guid id)
        {
            return GenericRepository.Delete<FactoryRegisterVehicleDto>(id);
        }

        public List<GateDto> GetAllGateDto()
        {
            // Gates are read in full with no ordering applied here, so any order in the list is
            // the one GenericRepository.GetAll produces.
            return GenericRepository.GetAll<GateDto>().ToList();
        }

        public GateDto GetGateDto(Guid id)
        {
            return GenericRepository.Get<GateDto>(id);
        }

        public bool AddGateDto(GateDto dto)
        {
            return GenericRepository.Insert<GateDto>(dto);
        }

        public bool UpdateGateDto(GateDto dto)
        {
            // Two updates in quick succession can get equal UpdatedAt values, because the
            // resolution of DateTime.Now is limited by the system clock.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<GateDto>(dto);
        }

        public bool DeleteGateDto(Guid id)
        {
            return GenericRepository.Delete<GateDto>(id);
        }

        public List<GateReaderDto> GetAllGateReaderDto()
        {
            return GenericRepository.GetAll<GateReaderDto>().ToList();
        }

        public GateReaderDto GetGateReaderDto(Guid id)
        {
            return GenericRepository.Get<GateReaderDto>(id);
        }

        public bool AddGateReaderDto(GateReaderDto dto)
        {
            return GenericRepository.Insert<GateReaderDto>(dto);
        }

        public bool UpdateGateReaderDto(GateReaderDto dto)
        {
            // Gate readers follow the same stamp-then-update sequence; a failed update still
            // leaves the caller's object with the new time.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<GateReaderDto>(dto);
        }

        public bool DeleteGateReaderDto(Guid id)
        {
            return GenericRepository.Delete<GateReaderDto>(id);
        }

        public List<GroupEmployeeDto> GetAllGroupEmployeeDto()
        {
            return GenericRepository.GetAll<GroupEmployeeDto>().ToList();
        }

        public GroupEmployeeDto GetGroupEmployeeDto(Guid id)
        {
            return GenericRepository.Get<GroupEmployeeDto>(id);
        }

        public bool AddGroupEmployeeDto(GroupEmployeeDto dto)
        {
            return GenericRepository.Insert<GroupEmployeeDto>(dto);
        }

        public bool UpdateGroupEmployeeDto(GroupEmployeeDto dto)
        {
            // The group-employee record is timestamped here rather than by the repository, so code
            // that calls GenericRepository.Update directly for this type skips the stamp.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<GroupEmployeeDto>(dto);
        }

        public bool DeleteGroupEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<GroupEmployeeDto>(id);
        }

        public List<GroupVisitorDto> GetAllGroupVisitorDto()
        {
            return GenericRepository.GetAll<GroupVisitorDto>().ToList();
        }

        public GroupVisitorDto GetGroupVisitorDto(Guid id)
        {
            return GenericRepository.Get<GroupVisitorDto>(id);
        }

        public bool AddGroupVisitorDto(GroupVisitorDto dto)
        {
            return GenericRepository.Insert<GroupVisitorDto>(dto);
        }

        public bool UpdateGroupVisitorDto(GroupVisitorDto dto)
        {
            // Same stamping rule as for group employees: the visitor-group DTO carries the local
            // time of this call into the store.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<GroupVisitorDto>(dto);
        }

        public bool DeleteGroupVisitorDto(Guid id)
        {
            return GenericRepository.Delete<GroupVisitorDto>(id);
        }

        public List<GroupAccessScheduleDto> GetAllGroupAccessScheduleDto()
        {
            return GenericRepository.GetAll<GroupAccessScheduleDto>().ToList();
        }

        public GroupAccessScheduleDto GetGroupAccessScheduleDto(Guid id)
        {
            return GenericRepository.Get<GroupAccessScheduleDto>(id);
        }

        public bool AddGroupAccessScheduleDto(GroupAccessScheduleDto dto)
        {
            return GenericRepository.Insert<GroupAccessScheduleDto>(dto);
        }

        public bool UpdateGroupAccessScheduleDto(GroupAccessScheduleDto dto)
        {
            // The access schedule is saved whole after stamping; nothing here checks the
            // schedule's own fields before the write.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<GroupAccessScheduleDto>(dto);
        }

        public bool DeleteGroupAccessScheduleDto(Guid id)
        {
            return GenericRepository.Delete<GroupAccessScheduleDto>(id);
        }

        public List<LedPanelMessageDto> GetAllLedPanelMessageDto()
        {
            return GenericRepository.GetAll<LedPanelMessageDto>().ToList();
        }

        public LedPanelMessageDto GetLedPanelMessageDto(Guid id)
        {
            return GenericRepository.Get<LedPanelMessageDto>(id);
        }

        public bool AddLedPanelMessageDto(LedPanelMessageDto dto)
        {
            return GenericRepository.Insert<LedPanelMessageDto>(dto);
        }

        public bool UpdateLedPanelMessageDto(LedPanelMessageDto dto)
        {
            // Message DTOs are stamped on update but not on insert, so a freshly added message
            // keeps whatever UpdatedAt it was created with until its first update.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<LedPanelMessageDto>(dto);
        }

        public bool DeleteLedPanelMessageDto(Guid id)
        {
            return GenericRepository.Delete<LedPanelMessageDto>(id);
        }

        public List<LedPanelMessageTypeDto> GetAllLedPanelMessageTypeDto()
        {
            return GenericRepository.GetAll<LedPanelMessageTypeDto>().ToList();
        }

        public LedPanelMessageTypeDto GetLedPanelMessageTypeDto(Guid id)
        {
            return GenericRepository.Get<LedPanelMessageTypeDto>(id);
        }

        public bool AddLedPanelMessageTypeDto(LedPanelMessageTypeDto dto)
        {
            return GenericRepository.Insert<LedPanelMessageTypeDto>(dto);
        }

        public bool UpdateLedPanelMessageTypeDto(LedPanelMessageTypeDto dto)
        {
            // Message types are stamped on update the same way as the messages themselves.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<LedPanelMessageTypeDto>(dto);
        }

        public bool DeleteLedPanelMessageTypeDto(Guid id)
        {
            return GenericRepository.Delete<LedPanelMessageTypeDto>(id);
        }

        public List<LprInfoReceivedDto> GetAllLprInfoReceivedDto()
        {
            return GenericRepository.GetAll<LprInfoReceivedDto>().ToList();
        }

        public LprInfoReceivedDto GetLprInfoReceivedDto(Guid id)
        {
            return GenericRepository.Get<LprInfoReceivedDto>(id);
        }

        public bool AddLprInfoReceivedDto(LprInfoReceivedDto dto)
        {
            return GenericRepository.Insert<LprInfoReceivedDto>(dto);
        }

        public bool UpdateLprInfoReceivedDto(LprInfoReceivedDto dto)
        {
            // Received plate-reader records are also stamped on update, so after any update their
            // UpdatedAt shows when this layer last saved them.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<LprInfoReceivedDto>(dto);
        }

        public bool DeleteLprInfoReceivedDto(Guid id)
        {
            return GenericRepository.Delete<LprInfoReceivedDto>(id);
        }

        public List<ManualOpenRegisterDto> GetAllManualOpenRegisterDto()
        {
            return GenericRepository.GetAll<ManualOpenRegisterDto>().ToList();
        }

        public ManualOpenRegisterDto GetManualOpenRegisterDto(Guid id)
        {
            return GenericRepository.Get<ManualOpenRegisterDto>(id);
        }

        public bool AddManualOpenRegisterDto(ManualOpenRegisterDto dto)
        {
            return GenericRepository.Insert<ManualOpenRegisterDto>(dto);
        }

        public bool UpdateManualOpenRegisterDto(ManualOpenRegisterDto dto)
        {
            // A manual-open register entry passed through this method gets its UpdatedAt replaced,
            // so any value the caller set beforehand is lost.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<ManualOpenRegisterDto>(dto);
        }

        public bool DeleteManualOpenRegisterDto(Guid id)
        {
            return GenericRepository.Delete<ManualOpenRegisterDto>(id);
        }

        public List<MovimentDirectionDto> GetAllMovimentDirectionDto()
        {
            return GenericRepository.GetAll<MovimentDirectionDto>().ToList();
        }

        public MovimentDirectionDto GetMovimentDirectionDto(Guid id)
        {
            return GenericRepository.Get<MovimentDirectionDto>(id);
        }

        public bool AddMovimentDirectionDto(MovimentDirectionDto dto)
        {
            return GenericRepository.Insert<MovimentDirectionDto>(dto);
        }

        public bool UpdateMovimentDirectionDto(MovimentDirectionDto dto)
        {
            // The movement-direction DTO is stamped and written; the boolean reports only what
            // GenericRepository.Update returned.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<MovimentDirectionDto>(dto);
        }

        public bool DeleteMovimentDirectionDto(Guid id)
        {
            return GenericRepository.Delete<MovimentDirectionDto>(id);
        }

        public List<MovimentVisitorDto> GetAllMovimentVisitorDto()
        {
            return GenericRepository.GetAll<MovimentVisitorDto>().ToList();
        }

        public MovimentVisitorDto GetMovimentVisitorDto(Guid id)
        {
            return GenericRepository.Get<MovimentVisitorDto>(id);
        }

        public bool AddMovimentVisitorDto(MovimentVisitorDto dto)
        {
            return GenericRepository.Insert<MovimentVisitorDto>(dto);
        }

        public bool UpdateMovimentVisitorDto(MovimentVisitorDto dto)
        {
            // The movement-visitor DTO is stamped with the current local time before being
            // written, matching the other stamped types here.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<MovimentVisitorDto>(dto);
        }

        public bool DeleteMovimentVisitorDto(Guid id)
        {
            // Removal by key with no timestamp and no prior read, so the returned boolean is the
            // only sign of whether a visitor movement was deleted.
            return GenericRepository.Delete<MovimentVisitorDto>(id);
        }
    }
}
