/*
 * Gives the rest of the program typed create, read, update and delete calls for twenty-five kinds
 * of record. Each call passes straight through to the generic methods of GenericRepository, with
 * the record's DTO type as the type argument. Reads return either one DTO looked up by Guid or a
 * new List built with ToList from the repository's GetAll result. Writes hand the repository's
 * bool straight back. Most Update methods first stamp UpdatedAt with local DateTime.Now on the
 * caller's own object; the vacation type and last ticket number updates do not.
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
        //TimeZoneVisitorSchedule
        
public List<TimeZoneVisitorScheduleDto> GetAllTimeZoneVisitorScheduleDto()
{
	// ToList builds a new List from whatever GetAll yields, so the caller can add to or remove
	// from the result without touching the repository's sequence. No ordering or filter argument
	// is passed here, unlike the vacation type and visitor lists.
	return GenericRepository.GetAll<TimeZoneVisitorScheduleDto>().ToList();
}
		
public TimeZoneVisitorScheduleDto GetTimeZoneVisitorScheduleDto(Guid id)
{
	// Looks up one record by its Guid key and returns the repository's result unchanged. This
	// method adds no check of its own for an empty Guid or a missing record, so callers get
	// whatever GenericRepository.Get gives for those cases.
	return GenericRepository.Get<TimeZoneVisitorScheduleDto>(id);
}
		
public bool AddTimeZoneVisitorScheduleDto(TimeZoneVisitorScheduleDto dto)
{
	// Insert receives the DTO exactly as the caller built it. Unlike Update, no timestamp is set
	// here, so any UpdatedAt or other date value must already be on the object.
	return GenericRepository.Insert<TimeZoneVisitorScheduleDto>(dto);
}
		
public bool UpdateTimeZoneVisitorScheduleDto(TimeZoneVisitorScheduleDto dto)
{
	// The stamp is written onto the caller's own object before the repository call, so it stays
	// changed even if Update returns false. Example: a call at 14:05 local time leaves
	// dto.UpdatedAt at 14:05 whatever the outcome. DateTime.Now is local time, not UTC, so stored
	// stamps follow the machine's clock and zone.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<TimeZoneVisitorScheduleDto>(dto);
}
		
public bool DeleteTimeZoneVisitorScheduleDto(Guid id)
{
	// Deletion needs only the Guid, not the DTO. The bool from the repository is returned as is,
	// so the caller decides what a false result means.
	return GenericRepository.Delete<TimeZoneVisitorScheduleDto>(id);
}

        //TimeZoneSchedule
        
public List<TimeZoneScheduleDto> GetAllTimeZoneScheduleDto()
{
	// Same pattern as the other list reads: no arguments beyond the type, and a fresh List for
	// each call.
	return GenericRepository.GetAll<TimeZoneScheduleDto>().ToList();
}
		
public TimeZoneScheduleDto GetTimeZoneScheduleDto(Guid id)
{
	return GenericRepository.Get<TimeZoneScheduleDto>(id);
}
		
public bool AddTimeZoneScheduleDto(TimeZoneScheduleDto dto)
{
	return GenericRepository.Insert<TimeZoneScheduleDto>(dto);
}
		
public bool UpdateTimeZoneScheduleDto(TimeZoneScheduleDto dto)
{
	// Keep the stamp before the repository call. If it were set after Update returns, the
	// repository would already have done its work with the old value.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<TimeZoneScheduleDto>(dto);
}
		
public bool DeleteTimeZoneScheduleDto(Guid id)
{
	return GenericRepository.Delete<TimeZoneScheduleDto>(id);
}

        //Trailer
        
public List<TrailerDto> GetAllTrailerDto()
{
	return GenericRepository.GetAll<TrailerDto>().ToList();
}
		
public TrailerDto GetTrailerDto(Guid id)
{
	// Trailers are fetched by Guid like every other type here. The same key type is what
	// DeleteTrailerDto takes below.
	return GenericRepository.Get<TrailerDto>(id);
}
		
public bool AddTrailerDto(TrailerDto dto)
{
	return GenericRepository.Insert<TrailerDto>(dto);
}
		
public bool UpdateTrailerDto(TrailerDto dto)
{
	// Each call overwrites any UpdatedAt the caller set, so a value chosen by the caller never
	// survives into this update.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<TrailerDto>(dto);
}
		
public bool DeleteTrailerDto(Guid id)
{
	return GenericRepository.Delete<TrailerDto>(id);
}

        //UserPasswordRequestChange
        
public List<UserPasswordRequestChangeDto> GetAllUserPasswordRequestChangeDto()
{
	return GenericRepository.GetAll<UserPasswordRequestChangeDto>().ToList();
}
		
public UserPasswordRequestChangeDto GetUserPasswordRequestChangeDto(Guid id)
{
	return GenericRepository.Get<UserPasswordRequestChangeDto>(id);
}
		
public bool AddUserPasswordRequestChangeDto(UserPasswordRequestChangeDto dto)
{
	// The DTO goes to Insert unchanged, including its UpdatedAt as the caller left it.
	return GenericRepository.Insert<UserPasswordRequestChangeDto>(dto);
}
		
public bool UpdateUserPasswordRequestChangeDto(UserPasswordRequestChangeDto dto)
{
	// Same local-time stamp as the other updates. The object passed in is changed in place, so a
	// caller holding it will see the new UpdatedAt afterwards.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<UserPasswordRequestChangeDto>(dto);
}
		
public bool DeleteUserPasswordRequestChangeDto(Guid id)
{
	return GenericRepository.Delete<UserPasswordRequestChangeDto>(id);
}

        //VacationType
        
public List<VacationTypeDto> GetAllVacationTypeDto()
{
	// Only the vacation type list passes this text argument to GetAll. Because it is a plain
	// string, the compiler cannot check it, and a change on the repository side to the name it
	// refers to would not be caught at build time.
	return GenericRepository.GetAll<VacationTypeDto>("vacationsDescription").ToList();
}
		
public VacationTypeDto GetVacationTypeDto(Guid id)
{
	return GenericRepository.Get<VacationTypeDto>(id);
}
		
public bool AddVacationTypeDto(VacationTypeDto dto)
{
	return GenericRepository.Insert<VacationTypeDto>(dto);
}
		
public bool UpdateVacationTypeDto(VacationTypeDto dto)
{
	// Unlike most Update methods in this class, this one sets no UpdatedAt before calling the
	// repository. The DTO goes out with whatever date values it already carries.
	return GenericRepository.Update<VacationTypeDto>(dto);
}
		
public bool DeleteVacationTypeDto(Guid id)
{
	return GenericRepository.Delete<VacationTypeDto>(id);
}

        //Vehicle
        
public List<VehicleDto> GetAllVehicleDto()
{
	return GenericRepository.GetAll<VehicleDto>().ToList();
}
		
public VehicleDto GetVehicleDto(Guid id)
{
	return GenericRepository.Get<VehicleDto>(id);
}
		
public bool AddVehicleDto(VehicleDto dto)
{
	// Insert is called with the vehicle as given; the bool result is not inspected here.
	return GenericRepository.Insert<VehicleDto>(dto);
}
		
public bool UpdateVehicleDto(VehicleDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// The stamp happens before validation of any kind, since this method does none. A DTO that the
	// repository rejects still leaves here with a new UpdatedAt.
	return GenericRepository.Update<VehicleDto>(dto);
}
		
public bool DeleteVehicleDto(Guid id)
{
	return GenericRepository.Delete<VehicleDto>(id);
}

        //VehicleService
        
public List<VehicleServiceDto> GetAllVehicleServiceDto()
{
	return GenericRepository.GetAll<VehicleServiceDto>().ToList();
}
		
public VehicleServiceDto GetVehicleServiceDto(Guid id)
{
	return GenericRepository.Get<VehicleServiceDto>(id);
}
		
public bool AddVehicleServiceDto(VehicleServiceDto dto)
{
	// Same pass-through insert as the other types; the generic argument ties the call to the
	// vehicle service record.
	return GenericRepository.Insert<VehicleServiceDto>(dto);
}
		
public bool UpdateVehicleServiceDto(VehicleServiceDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped with local time, like the other updates.
	return GenericRepository.Update<VehicleServiceDto>(dto);
}
		
public bool DeleteVehicleServiceDto(Guid id)
{
	return GenericRepository.Delete<VehicleServiceDto>(id);
}

        //VehicleTrailer
        
public List<VehicleTrailerDto> GetAllVehicleTrailerDto()
{
	return GenericRepository.GetAll<VehicleTrailerDto>().ToList();
}
		
public VehicleTrailerDto GetVehicleTrailerDto(Guid id)
{
	// Returns the repository's single result directly. Nothing here turns a missing row into an
	// exception or a default object.
	return GenericRepository.Get<VehicleTrailerDto>(id);
}
		
public bool AddVehicleTrailerDto(VehicleTrailerDto dto)
{
	return GenericRepository.Insert<VehicleTrailerDto>(dto);
}
		
public bool UpdateVehicleTrailerDto(VehicleTrailerDto dto)
{
	// The link record between vehicle and trailer gets the same UpdatedAt stamp as standalone
	// records.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<VehicleTrailerDto>(dto);
}
		
public bool DeleteVehicleTrailerDto(Guid id)
{
	return GenericRepository.Delete<VehicleTrailerDto>(id);
}

        //VisitorAssociation
        
public List<VisitorAssociationDto> GetAllVisitorAssociationDto()
{
	return GenericRepository.GetAll<VisitorAssociationDto>().ToList();
}
		
public VisitorAssociationDto GetVisitorAssociationDto(Guid id)
{
	return GenericRepository.Get<VisitorAssociationDto>(id);
}
		
public bool AddVisitorAssociationDto(VisitorAssociationDto dto)
{
	// No duplicate check happens in this method. Whether inserting an existing Guid fails is
	// decided entirely by GenericRepository.Insert.
	return GenericRepository.Insert<VisitorAssociationDto>(dto);
}
		
public bool UpdateVisitorAssociationDto(VisitorAssociationDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamp first, then update, as in the rest of the class.
	return GenericRepository.Update<VisitorAssociationDto>(dto);
}
		
public bool DeleteVisitorAssociationDto(Guid id)
{
	return GenericRepository.Delete<VisitorAssociationDto>(id);
}

        //VisitVisitorCardRequisition
        
public List<VisitorCardRequisitionDto> GetAllVisitorCardRequisitionDto()
{
	return GenericRepository.GetAll<VisitorCardRequisitionDto>().ToList();
}
		
public VisitorCardRequisitionDto GetVisitorCardRequisitionDto(Guid id)
{
	return GenericRepository.Get<VisitorCardRequisitionDto>(id);
}
		
public bool AddVisitorCardRequisitionDto(VisitorCardRequisitionDto dto)
{
	// Insert passes straight through; nothing is stamped at creation.
	return GenericRepository.Insert<VisitorCardRequisitionDto>(dto);
}
		
public bool UpdateVisitorCardRequisitionDto(VisitorCardRequisitionDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// The caller's object is changed in place before the repository sees it.
	return GenericRepository.Update<VisitorCardRequisitionDto>(dto);
}
		
public bool DeleteVisitorCardRequisitionDto(Guid id)
{
	return GenericRepository.Delete<VisitorCardRequisitionDto>(id);
}

        //VisitVisitorCurrentAccounts
        
public List<VisitorCurrentAccountDto> GetAllVisitorCurrentAccountDto()
{
	return GenericRepository.GetAll<VisitorCurrentAccountDto>().ToList();
}
		
public VisitorCurrentAccountDto GetVisitorCurrentAccountDto(Guid id)
{
	return GenericRepository.Get<VisitorCurrentAccountDto>(id);
}
		
public bool AddVisitorCurrentAccountDto(VisitorCurrentAccountDto dto)
{
	// Like every Add method here, this returns only the repository's bool. No new key or stored
	// copy comes back, so any Guid must already be on the DTO or be read back some other way.
	return GenericRepository.Insert<VisitorCurrentAccountDto>(dto);
}
		
public bool UpdateVisitorCurrentAccountDto(VisitorCurrentAccountDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<VisitorCurrentAccountDto>(dto);
}
		
public bool DeleteVisitorCurrentAccountDto(Guid id)
{
	return GenericRepository.Delete<VisitorCurrentAccountDto>(id);
}

        //VisitVisitors
        
public List<VisitorDto> GetAllVisitorDto(bool onlyEnable = false)
{
	// The third argument is a text fragment chosen by onlyEnable. Passing true sends "AND active =
	// 1", and the default false sends string.Empty, so only true asks for rows with active = 1.
	// The "number" and true arguments are the same for both cases.
	return GenericRepository.GetAll<VisitorDto>("number", true, onlyEnable ? "AND active = 1" : string.Empty).ToList();
}
		
public VisitorDto GetVisitorDto(Guid id)
{
	return GenericRepository.Get<VisitorDto>(id);
}
		
public bool AddVisitorDto(VisitorDto dto)
{
	return GenericRepository.Insert<VisitorDto>(dto);
}
		
public bool UpdateVisitorDto(VisitorDto dto)
{
	// A visitor update always refreshes UpdatedAt to local now, even when no other field changed.
	dto.UpdatedAt = DateTime.Now;
	return GenericRepository.Update<VisitorDto>(dto);
}
		
public bool DeleteVisitorDto(Guid id)
{
	// Deletes by Guid alone. Whether linked rows such as pictures or QR codes are affected is
	// decided outside this method.
	return GenericRepository.Delete<VisitorDto>(id);
}

        //VisitorAlert
        
public List<VisitorAlertDto> GetAllVisitorAlertDto()
{
	return GenericRepository.GetAll<VisitorAlertDto>().ToList();
}
		
public VisitorAlertDto GetVisitorAlertDto(Guid id)
{
	return GenericRepository.Get<VisitorAlertDto>(id);
}
		
public bool AddVisitorAlertDto(VisitorAlertDto dto)
{
	return GenericRepository.Insert<VisitorAlertDto>(dto);
}
		
public bool UpdateVisitorAlertDto(VisitorAlertDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Same local-time stamp as the other updates.
	return GenericRepository.Update<VisitorAlertDto>(dto);
}
		
public bool DeleteVisitorAlertDto(Guid id)
{
	return GenericRepository.Delete<VisitorAlertDto>(id);
}

        //VisitorAssociationRelation
        
public List<VisitorAssociationRelationDto> GetAllVisitorAssociationRelationDto()
{
	return GenericRepository.GetAll<VisitorAssociationRelationDto>().ToList();
}
		
public VisitorAssociationRelationDto GetVisitorAssociationRelationDto(Guid id)
{
	return GenericRepository.Get<VisitorAssociationRelationDto>(id);
}
		
public bool AddVisitorAssociationRelationDto(VisitorAssociationRelationDto dto)
{
	return GenericRepository.Insert<VisitorAssociationRelationDto>(dto);
}
		
public bool UpdateVisitorAssociationRelationDto(VisitorAssociationRelationDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// The relation record is stamped like the records it links.
	return GenericRepository.Update<VisitorAssociationRelationDto>(dto);
}
		
public bool DeleteVisitorAssociationRelationDto(Guid id)
{
	return GenericRepository.Delete<VisitorAssociationRelationDto>(id);
}

        //VisitorCardChargeMoviment
        
public List<VisitorCardChargeMovimentDto> GetAllVisitorCardChargeMovimentDto()
{
	return GenericRepository.GetAll<VisitorCardChargeMovimentDto>().ToList();
}
		
public VisitorCardChargeMovimentDto GetVisitorCardChargeMovimentDto(Guid id)
{
	return GenericRepository.Get<VisitorCardChargeMovimentDto>(id);
}
		
public bool AddVisitorCardChargeMovimentDto(VisitorCardChargeMovimentDto dto)
{
	return GenericRepository.Insert<VisitorCardChargeMovimentDto>(dto);
}
		
public bool UpdateVisitorCardChargeMovimentDto(VisitorCardChargeMovimentDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped before the update. A failed update leaves the new time on the caller's object.
	return GenericRepository.Update<VisitorCardChargeMovimentDto>(dto);
}
		
public bool DeleteVisitorCardChargeMovimentDto(Guid id)
{
	return GenericRepository.Delete<VisitorCardChargeMovimentDto>(id);
}

        //VisitorDoor
        
public List<VisitorDoorDto> GetAllVisitorDoorDto()
{
	return GenericRepository.GetAll<VisitorDoorDto>().ToList();
}
		
public VisitorDoorDto GetVisitorDoorDto(Guid id)
{
	return GenericRepository.Get<VisitorDoorDto>(id);
}
		
public bool AddVisitorDoorDto(VisitorDoorDto dto)
{
	return GenericRepository.Insert<VisitorDoorDto>(dto);
}
		
public bool UpdateVisitorDoorDto(VisitorDoorDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Same stamp-then-update order as elsewhere. Reversing the order would send the old value to
	// the repository.
	return GenericRepository.Update<VisitorDoorDto>(dto);
}
		
public bool DeleteVisitorDoorDto(Guid id)
{
	return GenericRepository.Delete<VisitorDoorDto>(id);
}

        //VisitorInDevice
        
public List<VisitorInDeviceDto> GetAllVisitorInDeviceDto()
{
	return GenericRepository.GetAll<VisitorInDeviceDto>().ToList();
}
		
public VisitorInDeviceDto GetVisitorInDeviceDto(Guid id)
{
	return GenericRepository.Get<VisitorInDeviceDto>(id);
}
		
public bool AddVisitorInDeviceDto(VisitorInDeviceDto dto)
{
	return GenericRepository.Insert<VisitorInDeviceDto>(dto);
}
		
public bool UpdateVisitorInDeviceDto(VisitorInDeviceDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped in place on the passed object.
	return GenericRepository.Update<VisitorInDeviceDto>(dto);
}
		
public bool DeleteVisitorInDeviceDto(Guid id)
{
	return GenericRepository.Delete<VisitorInDeviceDto>(id);
}

        //VisitorNotifications
        
public List<VisitorNotificationDto> GetAllVisitorNotificationDto()
{
	return GenericRepository.GetAll<VisitorNotificationDto>().ToList();
}
		
public VisitorNotificationDto GetVisitorNotificationDto(Guid id)
{
	return GenericRepository.Get<VisitorNotificationDto>(id);
}
		
public bool AddVisitorNotificationDto(VisitorNotificationDto dto)
{
	return GenericRepository.Insert<VisitorNotificationDto>(dto);
}
		
public bool UpdateVisitorNotificationDto(VisitorNotificationDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Same local-time stamp.
	return GenericRepository.Update<VisitorNotificationDto>(dto);
}
		
public bool DeleteVisitorNotificationDto(Guid id)
{
	return GenericRepository.Delete<VisitorNotificationDto>(id);
}

        //VisitorPhoto
        
public List<VisitorPictureDto> GetAllVisitorPictureDto()
{
	return GenericRepository.GetAll<VisitorPictureDto>().ToList();
}
		
public VisitorPictureDto GetVisitorPictureDto(Guid id)
{
	return GenericRepository.Get<VisitorPictureDto>(id);
}
		
public bool AddVisitorPictureDto(VisitorPictureDto dto)
{
	return GenericRepository.Insert<VisitorPictureDto>(dto);
}
		
public bool UpdateVisitorPictureDto(VisitorPictureDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// The picture DTO is stamped like the others. Nothing else on it is touched before the update.
	return GenericRepository.Update<VisitorPictureDto>(dto);
}
		
public bool DeleteVisitorPictureDto(Guid id)
{
	return GenericRepository.Delete<VisitorPictureDto>(id);
}

        //VisitorPrintTicket
        
public List<VisitorPrintTicketDto> GetAllVisitorPrintTicketDto()
{
	return GenericRepository.GetAll<VisitorPrintTicketDto>().ToList();
}
		
public VisitorPrintTicketDto GetVisitorPrintTicketDto(Guid id)
{
	return GenericRepository.Get<VisitorPrintTicketDto>(id);
}
		
public bool AddVisitorPrintTicketDto(VisitorPrintTicketDto dto)
{
	return GenericRepository.Insert<VisitorPrintTicketDto>(dto);
}
		
public bool UpdateVisitorPrintTicketDto(VisitorPrintTicketDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped before the update, as in the other ticket-free types.
	return GenericRepository.Update<VisitorPrintTicketDto>(dto);
}
		
public bool DeleteVisitorPrintTicketDto(Guid id)
{
	return GenericRepository.Delete<VisitorPrintTicketDto>(id);
}

        //VisitorPrintTicketLastNumber
        
public List<VisitorPrintTicketLastNumberDto> GetAllVisitorPrintTicketLastNumberDto()
{
	// Only GetAll, Add and Update exist for this type in this class. There is no lookup by Guid
	// and no delete, so callers here find a record by searching the full list.
	return GenericRepository.GetAll<VisitorPrintTicketLastNumberDto>().ToList();
}
		
public bool AddVisitorPrintTicketLastNumberDto(VisitorPrintTicketLastNumberDto dto)
{
	return GenericRepository.Insert<VisitorPrintTicketLastNumberDto>(dto);
}
		
public bool UpdateVisitorPrintTicketLastNumberDto(VisitorPrintTicketLastNumberDto dto)
{
	// No UpdatedAt stamp here, matching the vacation type update and unlike the rest of the class.
	return GenericRepository.Update<VisitorPrintTicketLastNumberDto>(dto);
}

        //VisitorQrCode
        
public List<VisitorQrCodeDto> GetAllVisitorQrCodeDto()
{
	return GenericRepository.GetAll<VisitorQrCodeDto>().ToList();
}
		
public VisitorQrCodeDto GetVisitorQrCodeDto(Guid id)
{
	return GenericRepository.Get<VisitorQrCodeDto>(id);
}
		
public bool AddVisitorQrCodeDto(VisitorQrCodeDto dto)
{
	return GenericRepository.Insert<VisitorQrCodeDto>(dto);
}
		
public bool UpdateVisitorQrCodeDto(VisitorQrCodeDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Same local-time stamp as the other updates.
	return GenericRepository.Update<VisitorQrCodeDto>(dto);
}
		
public bool DeleteVisitorQrCodeDto(Guid id)
{
	return GenericRepository.Delete<VisitorQrCodeDto>(id);
}

        //VisitorSports
        
public List<VisitorSportDto> GetAllVisitorSportDto()
{
	return GenericRepository.GetAll<VisitorSportDto>().ToList();
}
		
public VisitorSportDto GetVisitorSportDto(Guid id)
{
	return GenericRepository.Get<VisitorSportDto>(id);
}
		
public bool AddVisitorSportDto(VisitorSportDto dto)
{
	return GenericRepository.Insert<VisitorSportDto>(dto);
}
		
public bool UpdateVisitorSportDto(VisitorSportDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped like the other sport records.
	return GenericRepository.Update<VisitorSportDto>(dto);
}
		
public bool DeleteVisitorSportDto(Guid id)
{
	return GenericRepository.Delete<VisitorSportDto>(id);
}

        //VisitorSportAccessZone
        
public List<VisitorSportAccessZoneDto> GetAllVisitorSportAccessZoneDto()
{
	return GenericRepository.GetAll<VisitorSportAccessZoneDto>().ToList();
}
		
public VisitorSportAccessZoneDto GetVisitorSportAccessZoneDto(Guid id)
{
	return GenericRepository.Get<VisitorSportAccessZoneDto>(id);
}
		
public bool AddVisitorSportAccessZoneDto(VisitorSportAccessZoneDto dto)
{
	return GenericRepository.Insert<VisitorSportAccessZoneDto>(dto);
}
		
public bool UpdateVisitorSportAccessZoneDto(VisitorSportAccessZoneDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Same stamp-then-update order.
	return GenericRepository.Update<VisitorSportAccessZoneDto>(dto);
}
		
public bool DeleteVisitorSportAccessZoneDto(Guid id)
{
	return GenericRepository.Delete<VisitorSportAccessZoneDto>(id);
}

        //VisitorSportTeamClass
        
public List<VisitorSportTeamClassDto> GetAllVisitorSportTeamClassDto()
{
	return GenericRepository.GetAll<VisitorSportTeamClassDto>().ToList();
}
		
public VisitorSportTeamClassDto GetVisitorSportTeamClassDto(Guid id)
{
	return GenericRepository.Get<VisitorSportTeamClassDto>(id);
}
		
public bool AddVisitorSportTeamClassDto(VisitorSportTeamClassDto dto)
{
	return GenericRepository.Insert<VisitorSportTeamClassDto>(dto);
}
		
public bool UpdateVisitorSportTeamClassDto(VisitorSportTeamClassDto dto)
{
	dto.UpdatedAt = DateTime.Now;
	// Stamped in place, like every update in this class except the vacation type and last ticket
	// number ones.
	return GenericRepository.Update<VisitorSportTeamClassDto>(dto);
}
		
public bool DeleteVisitorSportTeamClassDto(Guid id)
{
	// Like every delete here, this takes only the Guid and returns the repository's bool
	// unchanged.
	return GenericRepository.Delete<VisitorSportTeamClassDto>(id);
}
    }
}
