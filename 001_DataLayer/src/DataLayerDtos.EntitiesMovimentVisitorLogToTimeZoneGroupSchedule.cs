/*
 * Gives a further block of record types the same five-method data access as the rest of this
 * class: list all, get by Guid key, insert, update and delete, each forwarded to
 * GenericRepository. Insert and Update calls omit the type argument and let the compiler infer it
 * from dto's declared type. Get, GetAll and Delete name it, since a Guid or no argument gives
 * nothing to infer from. Every update here stamps UpdatedAt with the current time before saving.
 * Three list methods take an onlyEnable flag and pass the repository "name", true and an optional
 * condition fragment, while the rest return every record unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Takes every stored MovimentVisitorLogDto record; unlike the three lists further down
        /// that accept onlyEnable, nothing narrows the result.
        /// </summary>
        public List<MovimentVisitorLogDto> GetAllMovimentVisitorLogDto()
        {
            return GenericRepository.GetAll<MovimentVisitorLogDto>().ToList();
        }

        public MovimentVisitorLogDto GetMovimentVisitorLogDto(Guid id)
        {
            return GenericRepository.Get<MovimentVisitorLogDto>(id);
        }

        public bool AddMovimentVisitorLogDto(MovimentVisitorLogDto dto)
        {
            // Insert(dto) infers T from the parameter's declared type, not from the runtime type
            // of the object. T is therefore always MovimentVisitorLogDto here, even when an
            // instance of a derived type is passed.
            return GenericRepository.Insert(dto);
        }

        public bool UpdateMovimentVisitorLogDto(MovimentVisitorLogDto dto)
        {
            // DateTime.Now is local server time, not UTC.
            // The caller's object is changed in place and keeps the new stamp even when Update fails.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteMovimentVisitorLogDto(Guid id)
        {
            // Delete keeps its explicit type argument because a Guid alone gives the compiler no
            // record type to infer.
            return GenericRepository.Delete<MovimentVisitorLogDto>(id);
        }

        public List<NGDispenserDto> GetAllNGDispenserDto()
        {
            return GenericRepository.GetAll<NGDispenserDto>().ToList();
        }

        public NGDispenserDto GetNGDispenserDto(Guid id)
        {
            return GenericRepository.Get<NGDispenserDto>(id);
        }

        public bool AddNGDispenserDto(NGDispenserDto dto)
        {
            // The repository's bool is returned unchanged, and this method adds no check for an
            // existing record with the same key. A duplicate is accepted or refused by the
            // repository alone.
            return GenericRepository.Insert(dto);
        }

        public bool UpdateNGDispenserDto(NGDispenserDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // As with every update in this block, a null dto throws NullReferenceException on the
            // stamp line before Update is reached.
            return GenericRepository.Update(dto);
        }

        public bool DeleteNGDispenserDto(Guid id)
        {
            return GenericRepository.Delete<NGDispenserDto>(id);
        }

        public List<NGReaderDto> GetAllNGReaderDto()
        {
            return GenericRepository.GetAll<NGReaderDto>().ToList();
        }

        public NGReaderDto GetNGReaderDto(Guid id)
        {
            // Guid is a value type, so there is no null key case; every key, matching or not, goes
            // to the repository as given.
            return GenericRepository.Get<NGReaderDto>(id);
        }

        public bool AddNGReaderDto(NGReaderDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateNGReaderDto(NGReaderDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteNGReaderDto(Guid id)
        {
            return GenericRepository.Delete<NGReaderDto>(id);
        }

        public List<NGRelayDto> GetAllNGRelayDto()
        {
            // ToList gives the caller a new List of its own and never returns null: it either
            // produces a list, empty when there are no records, or throws.
            return GenericRepository.GetAll<NGRelayDto>().ToList();
        }

        public NGRelayDto GetNGRelayDto(Guid id)
        {
            return GenericRepository.Get<NGRelayDto>(id);
        }

        public bool AddNGRelayDto(NGRelayDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateNGRelayDto(NGRelayDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteNGRelayDto(Guid id)
        {
            return GenericRepository.Delete<NGRelayDto>(id);
        }

        public List<PlateDto> GetAllPlateDto()
        {
            return GenericRepository.GetAll<PlateDto>().ToList();
        }

        public PlateDto GetPlateDto(Guid id)
        {
            return GenericRepository.Get<PlateDto>(id);
        }

        public bool AddPlateDto(PlateDto dto)
        {
            // Inserting does not stamp UpdatedAt; only the update path sets it, so a freshly
            // inserted record keeps the caller's value.
            return GenericRepository.Insert(dto);
        }

        public bool UpdatePlateDto(PlateDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeletePlateDto(Guid id)
        {
            return GenericRepository.Delete<PlateDto>(id);
        }

        public List<ReaderDto> GetAllReaderDto()
        {
            return GenericRepository.GetAll<ReaderDto>().ToList();
        }

        public ReaderDto GetReaderDto(Guid id)
        {
            return GenericRepository.Get<ReaderDto>(id);
        }

        public bool AddReaderDto(ReaderDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateReaderDto(ReaderDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteReaderDto(Guid id)
        {
            // A false result is passed back with no retry or exception in this method; the caller
            // decides what a failed delete means.
            return GenericRepository.Delete<ReaderDto>(id);
        }

        public List<RegisterEntryControlDto> GetAllRegisterEntryControlDto()
        {
            return GenericRepository.GetAll<RegisterEntryControlDto>().ToList();
        }

        public RegisterEntryControlDto GetRegisterEntryControlDto(Guid id)
        {
            return GenericRepository.Get<RegisterEntryControlDto>(id);
        }

        public bool AddRegisterEntryControlDto(RegisterEntryControlDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRegisterEntryControlDto(RegisterEntryControlDto dto)
        {
            // Assigning the stamp is the only change made to the record here; every other field
            // reaches the repository exactly as the caller left it.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRegisterEntryControlDto(Guid id)
        {
            return GenericRepository.Delete<RegisterEntryControlDto>(id);
        }

        public List<RegisterEntryControlUserDto> GetAllRegisterEntryControlUserDto()
        {
            return GenericRepository.GetAll<RegisterEntryControlUserDto>().ToList();
        }

        public RegisterEntryControlUserDto GetRegisterEntryControlUserDto(Guid id)
        {
            return GenericRepository.Get<RegisterEntryControlUserDto>(id);
        }

        public bool AddRegisterEntryControlUserDto(RegisterEntryControlUserDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRegisterEntryControlUserDto(RegisterEntryControlUserDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRegisterEntryControlUserDto(Guid id)
        {
            return GenericRepository.Delete<RegisterEntryControlUserDto>(id);
        }

        public List<RelayDto> GetAllRelayDto()
        {
            return GenericRepository.GetAll<RelayDto>().ToList();
        }

        public RelayDto GetRelayDto(Guid id)
        {
            return GenericRepository.Get<RelayDto>(id);
        }

        public bool AddRelayDto(RelayDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRelayDto(RelayDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRelayDto(Guid id)
        {
            return GenericRepository.Delete<RelayDto>(id);
        }

        public List<ReserveDto> GetAllReserveDto()
        {
            // Each call goes back to the repository and nothing is cached, so repeated calls
            // reflect changes made in between.
            return GenericRepository.GetAll<ReserveDto>().ToList();
        }

        public ReserveDto GetReserveDto(Guid id)
        {
            return GenericRepository.Get<ReserveDto>(id);
        }

        public bool AddReserveDto(ReserveDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateReserveDto(ReserveDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteReserveDto(Guid id)
        {
            return GenericRepository.Delete<ReserveDto>(id);
        }

        public List<RoomDto> GetAllRoomDto()
        {
            return GenericRepository.GetAll<RoomDto>().ToList();
        }

        public RoomDto GetRoomDto(Guid id)
        {
            return GenericRepository.Get<RoomDto>(id);
        }

        public bool AddRoomDto(RoomDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRoomDto(RoomDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRoomDto(Guid id)
        {
            return GenericRepository.Delete<RoomDto>(id);
        }

        public List<RoomPlaceDto> GetAllRoomPlaceDto()
        {
            return GenericRepository.GetAll<RoomPlaceDto>().ToList();
        }

        public RoomPlaceDto GetRoomPlaceDto(Guid id)
        {
            return GenericRepository.Get<RoomPlaceDto>(id);
        }

        public bool AddRoomPlaceDto(RoomPlaceDto dto)
        {
            // Neither Add nor Update checks whether the record already exists. Calling Add for a
            // stored key, or Update for a new one, is handled only by the repository.
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRoomPlaceDto(RoomPlaceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRoomPlaceDto(Guid id)
        {
            return GenericRepository.Delete<RoomPlaceDto>(id);
        }

        public List<SpaceDto> GetAllSpaceDto()
        {
            return GenericRepository.GetAll<SpaceDto>().ToList();
        }

        public SpaceDto GetSpaceDto(Guid id)
        {
            return GenericRepository.Get<SpaceDto>(id);
        }

        public bool AddSpaceDto(SpaceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSpaceDto(SpaceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSpaceDto(Guid id)
        {
            // Deleting a SpaceDto record does not touch SpacePlaceDto or SpaceDeviceDto records in
            // this method; each record type is removed only through its own Delete call.
            return GenericRepository.Delete<SpaceDto>(id);
        }

        public List<SpacePlaceDto> GetAllSpacePlaceDto()
        {
            return GenericRepository.GetAll<SpacePlaceDto>().ToList();
        }

        public SpacePlaceDto GetSpacePlaceDto(Guid id)
        {
            return GenericRepository.Get<SpacePlaceDto>(id);
        }

        public bool AddSpacePlaceDto(SpacePlaceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSpacePlaceDto(SpacePlaceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSpacePlaceDto(Guid id)
        {
            return GenericRepository.Delete<SpacePlaceDto>(id);
        }

        public List<RoomDeviceDto> GetAllRoomDeviceDto()
        {
            return GenericRepository.GetAll<RoomDeviceDto>().ToList();
        }

        public RoomDeviceDto GetRoomDeviceDto(Guid id)
        {
            return GenericRepository.Get<RoomDeviceDto>(id);
        }

        public bool AddRoomDeviceDto(RoomDeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateRoomDeviceDto(RoomDeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteRoomDeviceDto(Guid id)
        {
            // Only RoomDeviceDto is targeted by this call; RoomDto records keep existing
            // regardless of what happens here.
            return GenericRepository.Delete<RoomDeviceDto>(id);
        }

        public List<SpaceDeviceDto> GetAllSpaceDeviceDto()
        {
            return GenericRepository.GetAll<SpaceDeviceDto>().ToList();
        }

        public SpaceDeviceDto GetSpaceDeviceDto(Guid id)
        {
            return GenericRepository.Get<SpaceDeviceDto>(id);
        }

        public bool AddSpaceDeviceDto(SpaceDeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSpaceDeviceDto(SpaceDeviceDto dto)
        {
            // Now is read once, just before the save, so the stamp marks when this call started
            // the update rather than when the repository finished.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSpaceDeviceDto(Guid id)
        {
            return GenericRepository.Delete<SpaceDeviceDto>(id);
        }

        public List<SensorDto> GetAllSensorDto()
        {
            return GenericRepository.GetAll<SensorDto>().ToList();
        }

        public SensorDto GetSensorDto(Guid id)
        {
            return GenericRepository.Get<SensorDto>(id);
        }

        public bool AddSensorDto(SensorDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSensorDto(SensorDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // The stamp is set whether or not the record was ever inserted; only the repository's
            // bool shows whether the update matched anything.
            return GenericRepository.Update(dto);
        }

        public bool DeleteSensorDto(Guid id)
        {
            return GenericRepository.Delete<SensorDto>(id);
        }

        /// <summary>
        /// With no argument, every sport class is returned, enabled or not.
        /// </summary>
        public List<SportClassDto> GetAllSportClassDto(bool onlyEnable = false)
        {
            // The filter fragment begins with AND, so it is joined onto the repository's own condition.
            return GenericRepository.GetAll<SportClassDto>("name", true, onlyEnable ? "AND enable = 1" : "").ToList();
        }

        /// <summary>
        /// Lookup by key passes no enable condition, unlike GetAllSportClassDto(true), so this
        /// method does not itself exclude a disabled sport class.
        /// </summary>
        public SportClassDto GetSportClassDto(Guid id)
        {
            return GenericRepository.Get<SportClassDto>(id);
        }

        public bool AddSportClassDto(SportClassDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSportClassDto(SportClassDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSportClassDto(Guid id)
        {
            return GenericRepository.Delete<SportClassDto>(id);
        }

        public List<VisitorSportClassDto> GetAllVisitorSportClassDto()
        {
            return GenericRepository.GetAll<VisitorSportClassDto>().ToList();
        }

        public VisitorSportClassDto GetVisitorSportClassDto(Guid id)
        {
            return GenericRepository.Get<VisitorSportClassDto>(id);
        }

        public bool AddVisitorSportClassDto(VisitorSportClassDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateVisitorSportClassDto(VisitorSportClassDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteVisitorSportClassDto(Guid id)
        {
            return GenericRepository.Delete<VisitorSportClassDto>(id);
        }

        public List<SportClassEntryDto> GetAllSportClassEntryDto()
        {
            return GenericRepository.GetAll<SportClassEntryDto>().ToList();
        }

        public SportClassEntryDto GetSportClassEntryDto(Guid id)
        {
            // One lookup by Guid key. What comes back for a key with no record is up to the
            // repository, so callers check it before use.
            return GenericRepository.Get<SportClassEntryDto>(id);
        }

        public bool AddSportClassEntryDto(SportClassEntryDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSportClassEntryDto(SportClassEntryDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSportClassEntryDto(Guid id)
        {
            return GenericRepository.Delete<SportClassEntryDto>(id);
        }
        /// <summary>
        /// With onlyEnable true the repository gets "name", true and "AND enable = 1". With the
        /// default false, the same first two arguments go with an empty fragment, so callers that
        /// omit the flag receive disabled team classes as well. The fragment is fixed text chosen
        /// from the bool, so no caller input enters it.
        /// </summary>
        public List<SportTeamClassDto> GetAllSportTeamClassDto(bool onlyEnable = false)
        {
            // Same filter as the sport class list.
            return GenericRepository.GetAll<SportTeamClassDto>("name", true, onlyEnable ? "AND enable = 1" : "").ToList();
        }

        public SportTeamClassDto GetSportTeamClassDto(Guid id)
        {
            return GenericRepository.Get<SportTeamClassDto>(id);
        }

        public bool AddSportTeamClassDto(SportTeamClassDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSportTeamClassDto(SportTeamClassDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSportTeamClassDto(Guid id)
        {
            return GenericRepository.Delete<SportTeamClassDto>(id);
        }

        public List<SportTeamClassSportClassDto> GetAllSportTeamClassSportClassDto()
        {
            return GenericRepository.GetAll<SportTeamClassSportClassDto>().ToList();
        }

        public SportTeamClassSportClassDto GetSportTeamClassSportClassDto(Guid id)
        {
            return GenericRepository.Get<SportTeamClassSportClassDto>(id);
        }

        public bool AddSportTeamClassSportClassDto(SportTeamClassSportClassDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateSportTeamClassSportClassDto(SportTeamClassSportClassDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteSportTeamClassSportClassDto(Guid id)
        {
            return GenericRepository.Delete<SportTeamClassSportClassDto>(id);
        }

        /// <summary>
        /// Tags come back in full on every call, with no filter or sort argument, so callers that
        /// need a subset filter the returned list.
        /// </summary>
        public List<TagDto> GetAllTagDto()
        {
            return GenericRepository.GetAll<TagDto>().ToList();
        }

        public TagDto GetTagDto(Guid id)
        {
            return GenericRepository.Get<TagDto>(id);
        }

        public bool AddTagDto(TagDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateTagDto(TagDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteTagDto(Guid id)
        {
            return GenericRepository.Delete<TagDto>(id);
        }
        /// <summary>
        /// With no argument, inactive time zones are included as well.
        /// </summary>
        public List<TimeZoneDto> GetAllTimeZoneDto(bool onlyEnable = false)
        {
            // Time zones filter on an active column, not enable as the sport class lists do.
            return GenericRepository.GetAll<TimeZoneDto>("name", true, onlyEnable ? "AND active = 1" : "").ToList();
        }

        /// <summary>
        /// No active condition is passed here, unlike GetAllTimeZoneDto(true), so this lookup does
        /// not itself exclude an inactive time zone.
        /// </summary>
        public TimeZoneDto GetTimeZoneDto(Guid id)
        {
            return GenericRepository.Get<TimeZoneDto>(id);
        }

        public bool AddTimeZoneDto(TimeZoneDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateTimeZoneDto(TimeZoneDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteTimeZoneDto(Guid id)
        {
            // Deleting a time zone removes nothing from employee or group schedule records in this
            // method. Those record types are deleted only through their own Delete methods.
            return GenericRepository.Delete<TimeZoneDto>(id);
        }

        public List<TimeZoneEmployeeScheduleDto> GetAllTimeZoneEmployeeScheduleDto()
        {
            return GenericRepository.GetAll<TimeZoneEmployeeScheduleDto>().ToList();
        }

        public TimeZoneEmployeeScheduleDto GetTimeZoneEmployeeScheduleDto(Guid id)
        {
            return GenericRepository.Get<TimeZoneEmployeeScheduleDto>(id);
        }

        public bool AddTimeZoneEmployeeScheduleDto(TimeZoneEmployeeScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateTimeZoneEmployeeScheduleDto(TimeZoneEmployeeScheduleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteTimeZoneEmployeeScheduleDto(Guid id)
        {
            return GenericRepository.Delete<TimeZoneEmployeeScheduleDto>(id);
        }

        public List<TimeZoneGroupScheduleDto> GetAllTimeZoneGroupScheduleDto()
        {
            // No active condition applies here, even though GetAllTimeZoneDto has one; every
            // TimeZoneGroupScheduleDto record is returned.
            return GenericRepository.GetAll<TimeZoneGroupScheduleDto>().ToList();
        }

        public TimeZoneGroupScheduleDto GetTimeZoneGroupScheduleDto(Guid id)
        {
            return GenericRepository.Get<TimeZoneGroupScheduleDto>(id);
        }

        public bool AddTimeZoneGroupScheduleDto(TimeZoneGroupScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateTimeZoneGroupScheduleDto(TimeZoneGroupScheduleDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // Stamp then save, the same order as in every update in this block; reversing the two
            // would send the old UpdatedAt to the repository.
            return GenericRepository.Update(dto);
        }

        public bool DeleteTimeZoneGroupScheduleDto(Guid id)
        {
            return GenericRepository.Delete<TimeZoneGroupScheduleDto>(id);
        }

    }
}
