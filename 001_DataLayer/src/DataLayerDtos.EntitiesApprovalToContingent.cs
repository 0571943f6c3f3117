/*
 * Gives one method per operation for a long run of DTO types, and each method passes straight
 * through to GenericRepository with no state of its own. Add methods hand the DTO unchanged to
 * Insert. Update methods first write the local DateTime.Now into the caller's own UpdatedAt and
 * then call Update. Delete methods send a Guid with the DTO type named explicitly. List methods
 * copy whatever GetAll yields into a new List, and for some types they pass the string "name" as
 * an extra argument. Every bool result is the repository's own, returned unchanged.
 */
using DataLayer.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        #region AlertsTypeDto
        /// <summary>
        /// Insert takes its type argument from the static type of dto, so the call is routed as
        /// AlertsTypeDto. Nothing is stamped on insert, so whatever UpdatedAt the caller set,
        /// default or not, is stored as given.
        /// </summary>
        public bool AddAlertsTypeDto(AlertsTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAlertsTypeDto(AlertsTypeDto dto)
        {
            // The stamp is written into the caller's instance before the repository runs. It
            // therefore stays changed even when Update then returns false, and a caller that
            // retries sends a newer value each time.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAlertsTypeDto(Guid id)
        {
            // Only a Guid reaches Delete, and C# cannot infer a type argument from it, so
            // AlertsTypeDto must be named. Writing a different type here would send this id to
            // that type's delete instead.
            return GenericRepository.Delete<AlertsTypeDto>(id);
        }
        #endregion

        #region ApprovalDto 
        /// <summary>
        /// GetAll is called without the "name" argument that catalogue-like types such as
        /// AptitudeExamDto pass. ToList enumerates the sequence at once, so any deferred repository
        /// work runs inside this call and the caller gets a List it owns.
        /// </summary>
        public List<ApprovalDto> GetAllApprovalDto()
        {
            return GenericRepository.GetAll<ApprovalDto>().ToList();
        }
        public ApprovalDto GetApprovalDto(Guid id)
        {
            // The repository's answer is returned as is. Whatever Get yields for an id it does not
            // know reaches the caller unchecked.
            return GenericRepository.Get<ApprovalDto>(id);
        }
        public bool AddApprovalDto(ApprovalDto dto)
        {
            // The bool from Insert is the whole outcome reported here, and no exception handling
            // wraps the call.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateApprovalDto(ApprovalDto dto)
        {
            // UpdatedAt uses local clock time, not UTC. Records stamped through these wrappers on
            // machines in different time zones are therefore not directly comparable.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteApprovalDto(Guid id)
        {
            // This removes by the record's own id. The overload below instead matches on the key
            // string it passes.
            return GenericRepository.Delete<ApprovalDto>(id);
        }
        public bool DeleteApprovalDtoByIdGeneral(Guid IdGeneral)
        {
            // The Guid is handed over together with the literal "idGeneral", which selects this
            // two-argument Delete overload instead of the id-only one. Renaming the parameter
            // changes nothing, but editing the string changes which key the repository is asked to
            // match. So one call can target a record keyed by IdGeneral rather than by its own id.
            return GenericRepository.Delete<ApprovalDto>(IdGeneral, "idGeneral");

        }
        #endregion

        #region AptitudeExamDto 
        public List<AptitudeExamDto> GetAllAptitudeExamDto()
        {
            // Passing "name" is the only difference from the plain GetAll calls. The same literal
            // recurs for BreakTypeDto, CanteenPlateDto, CityDto, ContingentDto and the other types
            // that use it, so a change to what the repository does with it reaches all of them at
            // once.
            return GenericRepository.GetAll<AptitudeExamDto>("name").ToList();
        }
        public AptitudeExamDto GetAptitudeExamDto(Guid id)
        {
            // Same lookup path as the other Get methods: the id is forwarded with the type named
            // explicitly, because a Guid alone gives C# nothing to infer it from.
            return GenericRepository.Get<AptitudeExamDto>(id);
        }
        public bool AddAptitudeExamDto(AptitudeExamDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAptitudeExamDto(AptitudeExamDto dto)
        {
            // Setting the field before the call means the repository sees the new stamp along with
            // the caller's other edits in a single Update.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAptitudeExamDto(Guid id)
        {
            return GenericRepository.Delete<AptitudeExamDto>(id);
        }
        #endregion

        #region AptitudeExamEmployeeDto 
        public List<AptitudeExamEmployeeDto> GetAllAptitudeExamEmployeeDto()
        {
            // No "name" argument is passed here, unlike GetAllAptitudeExamDto just above, so this
            // list comes back in whatever order the parameterless GetAll produces.
            return GenericRepository.GetAll<AptitudeExamEmployeeDto>().ToList();
        }
        public AptitudeExamEmployeeDto GetAptitudeExamEmployeeDto(Guid id)
        {
            return GenericRepository.Get<AptitudeExamEmployeeDto>(id);
        }
        public bool AddAptitudeExamEmployeeDto(AptitudeExamEmployeeDto dto)
        {
            // The DTO object is passed as is, with no copy made first. Any later changes the
            // caller makes to the same object are not guarded by this method.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAptitudeExamEmployeeDto(AptitudeExamEmployeeDto dto)
        {
            // Example: a dto loaded with an older UpdatedAt and passed here leaves with the
            // current local time in that field, whether or not the save succeeds.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAptitudeExamEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<AptitudeExamEmployeeDto>(id);
        }
        #endregion

        #region BioPhotoDto 
        public List<BioPhotoDto> GetAllBioPhotoDto()
        {
            // The whole set of BioPhotoDto records is materialised at once by ToList. This method
            // takes no paging or filter arguments, so the cost grows with the size of that set.
            return GenericRepository.GetAll<BioPhotoDto>().ToList();
        }
        public BioPhotoDto GetBioPhotoDto(Guid id)
        {
            return GenericRepository.Get<BioPhotoDto>(id);
        }
        public bool AddBioPhotoDto(BioPhotoDto dto)
        {
            // The result of Insert is the only signal given back. A false return leaves the
            // caller's dto untouched, because nothing in this method changes it on insert.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateBioPhotoDto(BioPhotoDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteBioPhotoDto(Guid id)
        {
            return GenericRepository.Delete<BioPhotoDto>(id);
        }
        #endregion

        #region BreakDto 
        public List<BreakDto> GetAllBreakDto()
        {
            // The list is built with the parameterless GetAll, while the related BreakTypeDto list
            // below passes "name".
            return GenericRepository.GetAll<BreakDto>().ToList();
        }
        public BreakDto GetBreakDto(Guid id)
        {
            return GenericRepository.Get<BreakDto>(id);
        }
        public bool AddBreakDto(BreakDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateBreakDto(BreakDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteBreakDto(Guid id)
        {
            return GenericRepository.Delete<BreakDto>(id);
        }
        #endregion

        #region BreakTypeDto 
        public List<BreakTypeDto> GetAllBreakTypeDto()
        {
            // "name" is passed to GetAll alongside the type argument, following the same pattern
            // as the other type lists in this class.
            return GenericRepository.GetAll<BreakTypeDto>("name").ToList();
        }
        public BreakTypeDto GetBreakTypeDto(Guid id)
        {
            return GenericRepository.Get<BreakTypeDto>(id);
        }
        public bool AddBreakTypeDto(BreakTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateBreakTypeDto(BreakTypeDto dto)
        {
            // The same pre-save stamping rule applies as in every Update wrapper here, so the
            // caller's object is mutated before the outcome is known.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteBreakTypeDto(Guid id)
        {
            return GenericRepository.Delete<BreakTypeDto>(id);
        }
        #endregion

        #region CanteenMenuDto 
        public List<CanteenMenuDto> GetAllCanteenMenuDto()
        {
            // A fresh List is returned on each call. Two calls give two separate lists, even when
            // the records are unchanged.
            return GenericRepository.GetAll<CanteenMenuDto>().ToList();
        }
        public CanteenMenuDto GetCanteenMenuDto(Guid id)
        {
            return GenericRepository.Get<CanteenMenuDto>(id);
        }
        public bool AddCanteenMenuDto(CanteenMenuDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenMenuDto(CanteenMenuDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenMenuDto(Guid id)
        {
            return GenericRepository.Delete<CanteenMenuDto>(id);
        }
        #endregion

        #region CanteenMenuPlateDto 
        public List<CanteenMenuPlateDto> GetAllCanteenMenuPlateDto()
        {
            // The plain GetAll form is used here, unlike CanteenPlateDto and CanteenPlateTypeDto,
            // which pass "name".
            return GenericRepository.GetAll<CanteenMenuPlateDto>().ToList();
        }
        public CanteenMenuPlateDto GetCanteenMenuPlateDto(Guid id)
        {
            return GenericRepository.Get<CanteenMenuPlateDto>(id);
        }
        public bool AddCanteenMenuPlateDto(CanteenMenuPlateDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenMenuPlateDto(CanteenMenuPlateDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenMenuPlateDto(Guid id)
        {
            return GenericRepository.Delete<CanteenMenuPlateDto>(id);
        }
        #endregion

        #region CanteenMenuReservationDto 
        public List<CanteenMenuReservationDto> GetAllCanteenMenuReservationDto()
        {
            // The list comes from the parameterless GetAll and is materialised by ToList before
            // returning.
            return GenericRepository.GetAll<CanteenMenuReservationDto>().ToList();
        }
        public CanteenMenuReservationDto GetCanteenMenuReservationDto(Guid id)
        {
            return GenericRepository.Get<CanteenMenuReservationDto>(id);
        }
        public bool AddCanteenMenuReservationDto(CanteenMenuReservationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenMenuReservationDto(CanteenMenuReservationDto dto)
        {
            // UpdatedAt is overwritten on every call, even if no other field of the dto changed,
            // so the stamp records the last call rather than the last real change.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenMenuReservationDto(Guid id)
        {
            return GenericRepository.Delete<CanteenMenuReservationDto>(id);
        }
        #endregion

        #region CanteenMovementDto 
        public List<CanteenMovementDto> GetAllCanteenMovementDto()
        {
            // The parameterless GetAll is used. Callers needing a set order must sort the returned
            // List themselves.
            return GenericRepository.GetAll<CanteenMovementDto>().ToList();
        }
        public CanteenMovementDto GetCanteenMovementDto(Guid id)
        {
            return GenericRepository.Get<CanteenMovementDto>(id);
        }
        public bool AddCanteenMovementDto(CanteenMovementDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenMovementDto(CanteenMovementDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenMovementDto(Guid id)
        {
            return GenericRepository.Delete<CanteenMovementDto>(id);
        }
        #endregion

        #region CanteenPlateDto 
        public List<CanteenPlateDto> GetAllCanteenPlateDto()
        {
            // "name" is the extra argument here, as it is for CanteenPlateTypeDto just below.
            return GenericRepository.GetAll<CanteenPlateDto>("name").ToList();
        }
        public CanteenPlateDto GetCanteenPlateDto(Guid id)
        {
            return GenericRepository.Get<CanteenPlateDto>(id);
        }
        public bool AddCanteenPlateDto(CanteenPlateDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenPlateDto(CanteenPlateDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenPlateDto(Guid id)
        {
            return GenericRepository.Delete<CanteenPlateDto>(id);
        }
        #endregion

        #region CanteenPlateTypeDto 
        public List<CanteenPlateTypeDto> GetAllCanteenPlateTypeDto()
        {
            // Same "name" argument as the CanteenPlateDto list, so both plate-related lists go
            // through the same GetAll overload.
            return GenericRepository.GetAll<CanteenPlateTypeDto>("name").ToList();
        }
        public CanteenPlateTypeDto GetCanteenPlateTypeDto(Guid id)
        {
            return GenericRepository.Get<CanteenPlateTypeDto>(id);
        }
        public bool AddCanteenPlateTypeDto(CanteenPlateTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCanteenPlateTypeDto(CanteenPlateTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCanteenPlateTypeDto(Guid id)
        {
            return GenericRepository.Delete<CanteenPlateTypeDto>(id);
        }
        #endregion

        #region CareerFunctionDto 
        public List<CareerFunctionDto> GetAllCareerFunctionDto()
        {
            // The "name" form of GetAll is used, as it is for the other catalogue-like lists in
            // this class.
            return GenericRepository.GetAll<CareerFunctionDto>("name").ToList();
        }
        public CareerFunctionDto GetCareerFunctionDto(Guid id)
        {
            return GenericRepository.Get<CareerFunctionDto>(id);
        }
        public bool AddCareerFunctionDto(CareerFunctionDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCareerFunctionDto(CareerFunctionDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCareerFunctionDto(Guid id)
        {
            return GenericRepository.Delete<CareerFunctionDto>(id);
        }
        #endregion

        #region CityDto 
        public List<CityDto> GetAllCityDto()
        {
            // CityDto is listed through the "name" overload, then ToList copies the result into a
            // List owned by the caller.
            return GenericRepository.GetAll<CityDto>("name").ToList();
        }
        public CityDto GetCityDto(Guid id)
        {
            return GenericRepository.Get<CityDto>(id);
        }
        public bool AddCityDto(CityDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCityDto(CityDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCityDto(Guid id)
        {
            return GenericRepository.Delete<CityDto>(id);
        }
        #endregion

        #region CloudServiceDto 
        public List<CloudServiceDto> GetAllCloudServiceDto()
        {
            // CloudServiceDto goes through the "name" overload. The related
            // CloudServiceEmployeeDto below uses the plain form.
            return GenericRepository.GetAll<CloudServiceDto>("name").ToList();
        }
        public CloudServiceDto GetCloudServiceDto(Guid id)
        {
            return GenericRepository.Get<CloudServiceDto>(id);
        }
        public bool AddCloudServiceDto(CloudServiceDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCloudServiceDto(CloudServiceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCloudServiceDto(Guid id)
        {
            return GenericRepository.Delete<CloudServiceDto>(id);
        }
        #endregion

        #region CloudServiceEmployeeDto 
        public List<CloudServiceEmployeeDto> GetAllCloudServiceEmployeeDto()
        {
            // The plain GetAll is used, in contrast to CloudServiceDto and CloudServiceTypeDto
            // around it.
            return GenericRepository.GetAll<CloudServiceEmployeeDto>().ToList();
        }
        public CloudServiceEmployeeDto GetCloudServiceEmployeeDto(Guid id)
        {
            return GenericRepository.Get<CloudServiceEmployeeDto>(id);
        }
        public bool AddCloudServiceEmployeeDto(CloudServiceEmployeeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCloudServiceEmployeeDto(CloudServiceEmployeeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCloudServiceEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<CloudServiceEmployeeDto>(id);
        }
        #endregion

        #region CloudServiceTypeDto 
        public List<CloudServiceTypeDto> GetAllCloudServiceTypeDto()
        {
            // "name" is passed here as it is for CloudServiceDto, so both cloud-service catalogue
            // lists use the same overload.
            return GenericRepository.GetAll<CloudServiceTypeDto>("name").ToList();
        }
        public CloudServiceTypeDto GetCloudServiceTypeDto(Guid id)
        {
            return GenericRepository.Get<CloudServiceTypeDto>(id);
        }
        public bool AddCloudServiceTypeDto(CloudServiceTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCloudServiceTypeDto(CloudServiceTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCloudServiceTypeDto(Guid id)
        {
            return GenericRepository.Delete<CloudServiceTypeDto>(id);
        }
        #endregion

        #region CommandsDeviceDto 
        public List<CommandsDeviceDto> GetAllCommandsDeviceDto()
        {
            // The parameterless GetAll is used, while CommandsDevicesTypeDto below passes "name".
            return GenericRepository.GetAll<CommandsDeviceDto>().ToList();
        }
        public CommandsDeviceDto GetCommandsDeviceDto(Guid id)
        {
            return GenericRepository.Get<CommandsDeviceDto>(id);
        }
        public bool AddCommandsDeviceDto(CommandsDeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCommandsDeviceDto(CommandsDeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCommandsDeviceDto(Guid id)
        {
            return GenericRepository.Delete<CommandsDeviceDto>(id);
        }
        #endregion

        #region CommandsDevicesTypeDto 
        public List<CommandsDevicesTypeDto> GetAllCommandsDevicesTypeDto()
        {
            // The "name" overload is used, matching the pattern of the other ...TypeDto lists in
            // this class.
            return GenericRepository.GetAll<CommandsDevicesTypeDto>("name").ToList();
        }
        public CommandsDevicesTypeDto GetCommandsDevicesTypeDto(Guid id)
        {
            return GenericRepository.Get<CommandsDevicesTypeDto>(id);
        }
        public bool AddCommandsDevicesTypeDto(CommandsDevicesTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCommandsDevicesTypeDto(CommandsDevicesTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCommandsDevicesTypeDto(Guid id)
        {
            return GenericRepository.Delete<CommandsDevicesTypeDto>(id);
        }
        #endregion

        #region CompensatoryBreakManualAdjustmentDto 
        public List<CompensatoryBreakManualAdjustmentDto> GetAllCompensatoryBreakManualAdjustmentDto()
        {
            // The plain GetAll is used, and the whole set of adjustments is loaded into memory at
            // once.
            return GenericRepository.GetAll<CompensatoryBreakManualAdjustmentDto>().ToList();
        }
        public CompensatoryBreakManualAdjustmentDto GetCompensatoryBreakManualAdjustmentDto(Guid id)
        {
            return GenericRepository.Get<CompensatoryBreakManualAdjustmentDto>(id);
        }
        public bool AddCompensatoryBreakManualAdjustmentDto(CompensatoryBreakManualAdjustmentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCompensatoryBreakManualAdjustmentDto(CompensatoryBreakManualAdjustmentDto dto)
        {
            // As with every Update here, this local timestamp is set before the save, so it
            // remains on the caller's instance if Update fails.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCompensatoryBreakManualAdjustmentDto(Guid id)
        {
            return GenericRepository.Delete<CompensatoryBreakManualAdjustmentDto>(id);
        }
        #endregion

        #region ConstructionCostCenterDto 
        public List<ConstructionCostCenterDto> GetAllConstructionCostCenterDto()
        {
            // All three Construction link types (CostCenter, Device, Employee) list through the
            // plain GetAll. Only ConstructionDto itself passes "name".
            return GenericRepository.GetAll<ConstructionCostCenterDto>().ToList();
        }
        public ConstructionCostCenterDto GetConstructionCostCenterDto(Guid id)
        {
            return GenericRepository.Get<ConstructionCostCenterDto>(id);
        }
        public bool AddConstructionCostCenterDto(ConstructionCostCenterDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateConstructionCostCenterDto(ConstructionCostCenterDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteConstructionCostCenterDto(Guid id)
        {
            return GenericRepository.Delete<ConstructionCostCenterDto>(id);
        }
        #endregion

        #region ConstructionDeviceDto 
        public List<ConstructionDeviceDto> GetAllConstructionDeviceDto()
        {
            // The plain GetAll is used, followed by a ToList copy.
            return GenericRepository.GetAll<ConstructionDeviceDto>().ToList();
        }
        public ConstructionDeviceDto GetConstructionDeviceDto(Guid id)
        {
            return GenericRepository.Get<ConstructionDeviceDto>(id);
        }
        public bool AddConstructionDeviceDto(ConstructionDeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateConstructionDeviceDto(ConstructionDeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteConstructionDeviceDto(Guid id)
        {
            return GenericRepository.Delete<ConstructionDeviceDto>(id);
        }
        #endregion

        #region ConstructionDto 
        public List<ConstructionDto> GetAllConstructionDto()
        {
            // ConstructionDto is the one Construction list that passes "name".
            return GenericRepository.GetAll<ConstructionDto>("name").ToList();
        }
        public ConstructionDto GetConstructionDto(Guid id)
        {
            return GenericRepository.Get<ConstructionDto>(id);
        }
        public bool AddConstructionDto(ConstructionDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateConstructionDto(ConstructionDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteConstructionDto(Guid id)
        {
            return GenericRepository.Delete<ConstructionDto>(id);
        }
        #endregion

        #region ConstructionEmployeeDto 
        public List<ConstructionEmployeeDto> GetAllConstructionEmployeeDto()
        {
            // The plain GetAll is used, consistent with the other Construction link types above.
            return GenericRepository.GetAll<ConstructionEmployeeDto>().ToList();
        }
        public ConstructionEmployeeDto GetConstructionEmployeeDto(Guid id)
        {
            return GenericRepository.Get<ConstructionEmployeeDto>(id);
        }
        public bool AddConstructionEmployeeDto(ConstructionEmployeeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateConstructionEmployeeDto(ConstructionEmployeeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteConstructionEmployeeDto(Guid id)
        {
            return GenericRepository.Delete<ConstructionEmployeeDto>(id);
        }
        #endregion

        #region ContingentDto 
        public List<ContingentDto> GetAllContingentDto()
        {
            // ContingentDto is listed through the "name" overload, as CityDto and the other
            // catalogue-like types are.
            return GenericRepository.GetAll<ContingentDto>("name").ToList();
        }
        public ContingentDto GetContingentDto(Guid id)
        {
            return GenericRepository.Get<ContingentDto>(id);
        }
        /// <summary>
        /// The region ends with insertion. It has no UpdateContingentDto, so no wrapper here stamps
        /// UpdatedAt for contingents.
        /// </summary>
        public bool AddContingentDto(ContingentDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        #endregion
    }
}
