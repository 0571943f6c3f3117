/*
 * Wraps GenericRepository with per-entity list, fetch, insert, update and delete methods for the
 * DTO types, from functions through nationalities. Every group follows the same path: GetAll
 * materializes the repository's sequence into a list, sometimes with a fixed sort or filter
 * string; Get and Delete take a Guid key; Insert passes the DTO as is; Update first stamps
 * UpdatedAt with the local clock and then hands the same instance to the repository. The only
 * hand-written SQL is AddMovimentFromDeviceDtoWithIf, which inserts a device movement only when no
 * row with the same reading fields already exists. No state is kept in these methods beyond what
 * GenericRepository holds, so the calls can be made in any order.
 */
using Dapper;
using DataLayer.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.utils;


using time.track.logic.Dtos;



namespace DataLayer
{
       public partial class DataLayerDtos
        {

    /// <summary>
    /// The "name" string goes to GenericRepository.GetAll as the sort column, so functions come
    /// back sorted by name; ToList copies the result into a list the caller can index and enumerate
    /// more than once.
    /// </summary>
    public List<FunctionDto> GetAllFunctionDto()
    {
        return GenericRepository.GetAll<FunctionDto>(orderBy: "name").ToList();
    }

    /// <summary>
    /// Looks up a single function by its Guid key; what comes back when no row matches is decided
    /// by GenericRepository.Get.
    /// </summary>
    public FunctionDto GetFunctionDto(Guid id)
    {
        return GenericRepository.Get<FunctionDto>(id);
    }

    /// <summary>
    /// Unlike the update path, nothing is stamped here, so any creation timestamp must already be
    /// on the DTO or be supplied by GenericRepository.Insert.
    /// </summary>
    public bool AddFunctionDto(FunctionDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateFunctionDto(FunctionDto dto)
    {
        // Stamping mutates the caller's object before the write, so the caller sees the new
        // UpdatedAt even when Update returns false. DateTime.Now is local time, not UTC.
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteFunctionDto(Guid id)
    {
        return GenericRepository.Delete<FunctionDto>(id);
    }


    /// <summary>
    /// No orderBy is given, so row order is whatever GenericRepository.GetAll produces by default;
    /// callers needing a stable order must sort the list themselves.
    /// </summary>
    public List<FunctionRoleDto> GetAllFunctionRoleDto()
    {
        return GenericRepository.GetAll<FunctionRoleDto>().ToList();
    }

    public FunctionRoleDto GetFunctionRoleDto(Guid id)
    {
        return GenericRepository.Get<FunctionRoleDto>(id);
    }

    public bool AddFunctionRoleDto(FunctionRoleDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateFunctionRoleDto(FunctionRoleDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteFunctionRoleDto(Guid id)
    {
        return GenericRepository.Delete<FunctionRoleDto>(id);
    }


    /// <summary>
    /// With the default false every group is returned; passing true narrows the result to rows
    /// whose enable column is 1.
    /// </summary>
    public List<GroupDto> GetAllGroupDto(bool onlyEnable = false)
    {
        // The filter fragment begins with AND and is passed through the filters argument; for
        // false an empty string is passed, adding no condition. Example: GetAllGroupDto(true)
        // sends "AND enable = 1" and orderBy "name".
        return GenericRepository.GetAll<GroupDto>(orderBy:"name", filters: (onlyEnable) ? "AND enable = 1" : "").ToList();
    }

    public GroupDto GetGroupDto(Guid id)
    {
        return GenericRepository.Get<GroupDto>(id);
    }

    public bool AddGroupDto(GroupDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateGroupDto(GroupDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteGroupDto(Guid id)
    {
        return GenericRepository.Delete<GroupDto>(id);
    }


    /// <summary>
    /// Holidays are listed in calendar order.
    /// </summary>
    public List<HolidayDto> GetAllHolidayDto()
    {
        // The three-column sort puts year first, then month, then day, so for example a day 3 of
        // month 1 in one year comes before any date of the following year.
        return GenericRepository.GetAll<HolidayDto>(orderBy: "year, month, day").ToList();
    }

    public HolidayDto GetHolidayDto(Guid id)
    {
        return GenericRepository.Get<HolidayDto>(id);
    }

    public bool AddHolidayDto(HolidayDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHolidayDto(HolidayDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHolidayDto(Guid id)
    {
        return GenericRepository.Delete<HolidayDto>(id);
    }


    /// <summary>
    /// Hour packages, like most entities below, have no sort or filter argument and keep the
    /// repository's default order.
    /// </summary>
    public List<HourPackageDto> GetAllHourPackageDto()
    {
        return GenericRepository.GetAll<HourPackageDto>().ToList();
    }

    public HourPackageDto GetHourPackageDto(Guid id)
    {
        return GenericRepository.Get<HourPackageDto>(id);
    }

    public bool AddHourPackageDto(HourPackageDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    /// <summary>
    /// Same stamping rule as every other update here: UpdatedAt is set right before the repository
    /// write, with no check of the Update result.
    /// </summary>
    public bool UpdateHourPackageDto(HourPackageDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageDto>(id);
    }


    public List<HourPackageManualAdjustmentDto> GetAllHourPackageManualAdjustmentDto()
    {
        return GenericRepository.GetAll<HourPackageManualAdjustmentDto>().ToList();
    }

    public HourPackageManualAdjustmentDto GetHourPackageManualAdjustmentDto(Guid id)
    {
        return GenericRepository.Get<HourPackageManualAdjustmentDto>(id);
    }

    public bool AddHourPackageManualAdjustmentDto(HourPackageManualAdjustmentDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHourPackageManualAdjustmentDto(HourPackageManualAdjustmentDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageManualAdjustmentDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageManualAdjustmentDto>(id);
    }


    /// <summary>
    /// The real-time hour package records are read without ordering or filtering; any narrowing by
    /// package or period must be done by the caller on the returned list.
    /// </summary>
    public List<HourPackageRealTimeDto> GetAllHourPackageRealTimeDto()
    {
        return GenericRepository.GetAll<HourPackageRealTimeDto>().ToList();
    }

    public HourPackageRealTimeDto GetHourPackageRealTimeDto(Guid id)
    {
        return GenericRepository.Get<HourPackageRealTimeDto>(id);
    }

    public bool AddHourPackageRealTimeDto(HourPackageRealTimeDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHourPackageRealTimeDto(HourPackageRealTimeDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageRealTimeDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageRealTimeDto>(id);
    }


    /// <summary>
    /// Resume records for real-time packages use the same plain CRUD path with no extra logic.
    /// </summary>
    public List<HourPackageRealTimeResumeDto> GetAllHourPackageRealTimeResumeDto()
    {
        return GenericRepository.GetAll<HourPackageRealTimeResumeDto>().ToList();
    }

    public HourPackageRealTimeResumeDto GetHourPackageRealTimeResumeDto(Guid id)
    {
        return GenericRepository.Get<HourPackageRealTimeResumeDto>(id);
    }

    public bool AddHourPackageRealTimeResumeDto(HourPackageRealTimeResumeDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHourPackageRealTimeResumeDto(HourPackageRealTimeResumeDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageRealTimeResumeDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageRealTimeResumeDto>(id);
    }


    public List<HourPackageReasonConfigurationDto> GetAllHourPackageReasonConfigurationDto()
    {
        return GenericRepository.GetAll<HourPackageReasonConfigurationDto>().ToList();
    }

    public HourPackageReasonConfigurationDto GetHourPackageReasonConfigurationDto(Guid id)
    {
        return GenericRepository.Get<HourPackageReasonConfigurationDto>(id);
    }

    public bool AddHourPackageReasonConfigurationDto(HourPackageReasonConfigurationDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHourPackageReasonConfigurationDto(HourPackageReasonConfigurationDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageReasonConfigurationDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageReasonConfigurationDto>(id);
    }


    public List<HourPackageResumeDto> GetAllHourPackageResumeDto()
    {
        return GenericRepository.GetAll<HourPackageResumeDto>().ToList();
    }

    public HourPackageResumeDto GetHourPackageResumeDto(Guid id)
    {
        return GenericRepository.Get<HourPackageResumeDto>(id);
    }

    public bool AddHourPackageResumeDto(HourPackageResumeDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateHourPackageResumeDto(HourPackageResumeDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteHourPackageResumeDto(Guid id)
    {
        return GenericRepository.Delete<HourPackageResumeDto>(id);
    }


    /// <summary>
    /// Machines are sorted by their name column, matching the other lookup-style entities.
    /// </summary>
    public List<MachineDto> GetAllMachineDto()
    {
        return GenericRepository.GetAll<MachineDto>(orderBy: "name").ToList();
    }

    public MachineDto GetMachineDto(Guid id)
    {
        return GenericRepository.Get<MachineDto>(id);
    }

    public bool AddMachineDto(MachineDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMachineDto(MachineDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMachineDto(Guid id)
    {
        return GenericRepository.Delete<MachineDto>(id);
    }


    public List<MailBoxDto> GetAllMailBoxDto()
    {
        // Mailbox entries are sorted on the createdAt column rather than on a name, so listing
        // follows creation time as stored.
        return GenericRepository.GetAll<MailBoxDto>(orderBy: "createdAt").ToList();
    }

    public MailBoxDto GetMailBoxDto(Guid id)
    {
        return GenericRepository.Get<MailBoxDto>(id);
    }

    public bool AddMailBoxDto(MailBoxDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMailBoxDto(MailBoxDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMailBoxDto(Guid id)
    {
        return GenericRepository.Delete<MailBoxDto>(id);
    }


    /// <summary>
    /// Material requests, their files, messages and options each get their own independent CRUD
    /// group; deleting a request here does not touch its files or messages in this code.
    /// </summary>
    public List<MaterialRequestDto> GetAllMaterialRequestDto()
    {
        return GenericRepository.GetAll<MaterialRequestDto>().ToList();
    }

    public MaterialRequestDto GetMaterialRequestDto(Guid id)
    {
        return GenericRepository.Get<MaterialRequestDto>(id);
    }

    public bool AddMaterialRequestDto(MaterialRequestDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMaterialRequestDto(MaterialRequestDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMaterialRequestDto(Guid id)
    {
        return GenericRepository.Delete<MaterialRequestDto>(id);
    }


    public List<MaterialRequestFileDto> GetAllMaterialRequestFileDto()
    {
        return GenericRepository.GetAll<MaterialRequestFileDto>().ToList();
    }

    public MaterialRequestFileDto GetMaterialRequestFileDto(Guid id)
    {
        return GenericRepository.Get<MaterialRequestFileDto>(id);
    }

    public bool AddMaterialRequestFileDto(MaterialRequestFileDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMaterialRequestFileDto(MaterialRequestFileDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMaterialRequestFileDto(Guid id)
    {
        return GenericRepository.Delete<MaterialRequestFileDto>(id);
    }


    public List<MaterialRequestMessageDto> GetAllMaterialRequestMessageDto()
    {
        return GenericRepository.GetAll<MaterialRequestMessageDto>().ToList();
    }

    public MaterialRequestMessageDto GetMaterialRequestMessageDto(Guid id)
    {
        return GenericRepository.Get<MaterialRequestMessageDto>(id);
    }

    public bool AddMaterialRequestMessageDto(MaterialRequestMessageDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMaterialRequestMessageDto(MaterialRequestMessageDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMaterialRequestMessageDto(Guid id)
    {
        return GenericRepository.Delete<MaterialRequestMessageDto>(id);
    }


    /// <summary>
    /// Options are sorted by name.
    /// </summary>
    public List<MaterialRequestOptionDto> GetAllMaterialRequestOptionDto()
    {
        return GenericRepository.GetAll<MaterialRequestOptionDto>(orderBy: "name").ToList();
    }

    public MaterialRequestOptionDto GetMaterialRequestOptionDto(Guid id)
    {
        return GenericRepository.Get<MaterialRequestOptionDto>(id);
    }

    public bool AddMaterialRequestOptionDto(MaterialRequestOptionDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMaterialRequestOptionDto(MaterialRequestOptionDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMaterialRequestOptionDto(Guid id)
    {
        return GenericRepository.Delete<MaterialRequestOptionDto>(id);
    }


    /// <summary>
    /// Month schedules are read unordered; no filtering by month or year happens in this method.
    /// </summary>
    public List<MonthScheduleDto> GetAllMonthScheduleDto()
    {
        return GenericRepository.GetAll<MonthScheduleDto>().ToList();
    }

    public MonthScheduleDto GetMonthScheduleDto(Guid id)
    {
        return GenericRepository.Get<MonthScheduleDto>(id);
    }

    public bool AddMonthScheduleDto(MonthScheduleDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMonthScheduleDto(MonthScheduleDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMonthScheduleDto(Guid id)
    {
        return GenericRepository.Delete<MonthScheduleDto>(id);
    }


    /// <summary>
    /// Movements keep the plain generic path; only movements read from a device have a
    /// duplicate-checking insert below.
    /// </summary>
    public List<MovementDto> GetAllMovementDto()
    {
        return GenericRepository.GetAll<MovementDto>().ToList();
    }

    public MovementDto GetMovementDto(Guid id)
    {
        return GenericRepository.Get<MovementDto>(id);
    }

    public bool AddMovementDto(MovementDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMovementDto(MovementDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovementDto(Guid id)
    {
        return GenericRepository.Delete<MovementDto>(id);
    }


    /// <summary>
    /// Returns every device movement row, both imported and not yet imported, with no filter on the
    /// Imported flag.
    /// </summary>
    public List<MovimentFromDeviceDto> GetAllMovimentFromDeviceDto()
    {
        return GenericRepository.GetAll<MovimentFromDeviceDto>().ToList();
    }

    public MovimentFromDeviceDto GetMovimentFromDeviceDto(Guid id)
    {
        return GenericRepository.Get<MovimentFromDeviceDto>(id);
    }

    /// <summary>
    /// This plain insert does no duplicate check; AddMovimentFromDeviceDtoWithIf is the variant
    /// that skips readings already stored.
    /// </summary>
    public bool AddMovimentFromDeviceDto(MovimentFromDeviceDto dto)
    {
        return GenericRepository.Insert(dto);
    }

        /// <summary>
        /// Returns an int from ExecuteCustom instead of the bool the other Add methods return. The
        /// duplicate test compares nine reading columns (device, enroll number, verify mode, in/out
        /// mode, work code, date, door, event and event type) but not the row id, Imported or
        /// createdAt. Example: the same reading downloaded twice with two fresh Guids matches on
        /// all nine columns, so the second insert is skipped.
        /// </summary>
        public int AddMovimentFromDeviceDtoWithIf(MovimentFromDeviceDto dto)
        {
            // SET DATEFORMAT ymd makes SQL Server read the date strings as year-month-day, which
            // matches the "yyyy-MM-dd HH:mm:ss" text built for DwDate and CreatedAt below, so day
            // and month are not swapped under other server language settings. The INSERT runs only
            // when the EXISTS check finds no matching row; otherwise the batch ends without
            // writing. UpdatedAt is not among the inserted columns.
            var sql = @"
                SET DATEFORMAT ymd;

                IF NOT EXISTS (SELECT 1 FROM MovimentsFromDevice WHERE idDevices = @IdDevices AND dwEnrollNumber = @DwEnrollNumber AND dwVerifyMode = @DwVerifyMode AND dwInOUTMode = @DwInOUTMode AND dwWorkCode = @DwWorkCode AND dwDate = @DwDate AND doorID = @DoorID AND tnaEvent = @TnaEvent AND eventType = @EventType)
                INSERT INTO MovimentsFromDevice (idMovimentsFromDevice, idDevices, dwEnrollNumber, dwVerifyMode, dwInOUTMode, dwWorkCode, dwDate, doorID, tnaEvent, eventType, imported, createdAt)
                VALUES (@IdMovimentsFromDevice, @IdDevices, @DwEnrollNumber, @DwVerifyMode, @DwInOUTMode, @DwWorkCode, @DwDate, @DoorID, @TnaEvent, @EventType, @Imported, @CreatedAt);
            ";

            // Property names of this anonymous object match the @ parameters in the SQL, which is
            // how Dapper binds them. The two dates are formatted to strings with whole-second
            // precision, so a DwDate of 10:15:30.700 is stored and compared as 10:15:30.
            // CreatedAt.Value throws when CreatedAt is null, so callers must set it before
            // calling.
            var parameters = new
            {
                dto.IdMovimentsFromDevice,
                dto.IdDevices,
                dto.DwEnrollNumber,
                dto.DwVerifyMode,
                dto.DwInOUTMode,
                dto.DwWorkCode,
                DwDate = SharedUtils.DateTimeToString(dto.DwDate, "yyyy-MM-dd HH:mm:ss"),
                dto.DoorID,
                dto.TnaEvent,
                dto.EventType,
                dto.Imported,
                CreatedAt = SharedUtils.DateTimeToString(dto.CreatedAt.Value, "yyyy-MM-dd HH:mm:ss")
            };

            // The batch and parameters go to GenericRepository.ExecuteCustom unchanged; the int it
            // returns is passed straight back to the caller.
            return GenericRepository.ExecuteCustom(sql, parameters);
        }

        public bool UpdateMovimentFromDeviceDto(MovimentFromDeviceDto dto)
    {
        // Device movements follow the same stamping rule on update, even though the conditional
        // insert above never writes UpdatedAt.
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovimentFromDeviceDto(Guid id)
    {
        return GenericRepository.Delete<MovimentFromDeviceDto>(id);
    }


    /// <summary>
    /// Movement logs use the plain generic path with default ordering.
    /// </summary>
    public List<MovimentLogDto> GetAllMovimentLogDto()
    {
        return GenericRepository.GetAll<MovimentLogDto>().ToList();
    }

    public MovimentLogDto GetMovimentLogDto(Guid id)
    {
        return GenericRepository.Get<MovimentLogDto>(id);
    }

    public bool AddMovimentLogDto(MovimentLogDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMovimentLogDto(MovimentLogDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovimentLogDto(Guid id)
    {
        return GenericRepository.Delete<MovimentLogDto>(id);
    }


    /// <summary>
    /// Movement reasons are sorted by name.
    /// </summary>
    public List<MovimentReasonDto> GetAllMovimentReasonDto()
    {
        return GenericRepository.GetAll<MovimentReasonDto>(orderBy: "name").ToList();
    }

    public MovimentReasonDto GetMovimentReasonDto(Guid id)
    {
        return GenericRepository.Get<MovimentReasonDto>(id);
    }

    public bool AddMovimentReasonDto(MovimentReasonDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMovimentReasonDto(MovimentReasonDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovimentReasonDto(Guid id)
    {
        return GenericRepository.Delete<MovimentReasonDto>(id);
    }


    /// <summary>
    /// Suggested movements come back unordered and unfiltered.
    /// </summary>
    public List<MovimentSuggestedDto> GetAllMovimentSuggestedDto()
    {
        return GenericRepository.GetAll<MovimentSuggestedDto>().ToList();
    }

    public MovimentSuggestedDto GetMovimentSuggestedDto(Guid id)
    {
        return GenericRepository.Get<MovimentSuggestedDto>(id);
    }

    public bool AddMovimentSuggestedDto(MovimentSuggestedDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMovimentSuggestedDto(MovimentSuggestedDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovimentSuggestedDto(Guid id)
    {
        return GenericRepository.Delete<MovimentSuggestedDto>(id);
    }


    /// <summary>
    /// Movement types are sorted by name.
    /// </summary>
    public List<MovimentTypeDto> GetAllMovimentTypeDto()
    {
        return GenericRepository.GetAll<MovimentTypeDto>(orderBy: "name").ToList();
    }

    public MovimentTypeDto GetMovimentTypeDto(Guid id)
    {
        return GenericRepository.Get<MovimentTypeDto>(id);
    }

    public bool AddMovimentTypeDto(MovimentTypeDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateMovimentTypeDto(MovimentTypeDto dto)
    {
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    public bool DeleteMovimentTypeDto(Guid id)
    {
        return GenericRepository.Delete<MovimentTypeDto>(id);
    }


    /// <summary>
    /// Nationalities are sorted by name.
    /// </summary>
    public List<NationalityDto> GetAllNationalityDto()
    {
        return GenericRepository.GetAll<NationalityDto>(orderBy: "name").ToList();
    }

    public NationalityDto GetNationalityDto(Guid id)
    {
        return GenericRepository.Get<NationalityDto>(id);
    }

    public bool AddNationalityDto(NationalityDto dto)
    {
        return GenericRepository.Insert(dto);
    }

    public bool UpdateNationalityDto(NationalityDto dto)
    {
        // Like every update here, the instance is changed in place before the repository call.
        dto.UpdatedAt = DateTime.Now;
        return GenericRepository.Update(dto);
    }

    /// <summary>
    /// Deletion goes by Guid only; whether dependent rows block or cascade the delete is left to
    /// the database and GenericRepository.Delete.
    /// </summary>
    public bool DeleteNationalityDto(Guid id)
    {
        return GenericRepository.Delete<NationalityDto>(id);
    }


}
}
