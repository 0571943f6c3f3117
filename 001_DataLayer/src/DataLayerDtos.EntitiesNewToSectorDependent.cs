using DataLayer.Repositories;
using System;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
	public partial class DataLayerDtos
	{
		/// <summary>
		/// Passes "name" as the first GetAll argument. Every list in this class passes true and an
		/// empty string as the other two. ToList copies the sequence into a new list, so the caller
		/// can count, index or change it without going back to the repository. If GetAll ever
		/// returned null, ToList would throw ArgumentNullException.
		/// </summary>
		public System.Collections.Generic.List<NewDto> GetAllNewDto()
		{
			// fetch all Newes
			return (GenericRepository.GetAll<NewDto>("name", true, "")).ToList();

		}

		/// <summary>
		/// The Guid is cast to object before the call, so it reaches Get boxed as the key. The
		/// result is returned without a null check, so a caller asking for an unknown id must
		/// handle whatever Get yields.
		/// </summary>
		public NewDto GetNewDto(System.Guid id)
		{
			// fetch Newes by Id
			NewDto dto = GenericRepository.Get<NewDto>((object)id);
			return dto;
		}

		/// <summary>
		/// Add leaves UpdatedAt alone, so a new record keeps whatever value the caller put there.
		/// The local holds a success flag from Insert, not a generated key. No id comes back from
		/// this method.
		/// </summary>
		public bool AddNewDto(NewDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<NewDto>(dto);
			return newID;
		}

		/// <summary>
		/// Stamps UpdatedAt on the caller's object before the write. The caller therefore sees the
		/// new time even when the write reports failure. DateTime.Now is the server's local time,
		/// not UTC. Switching to UtcNow would shift every later stamp by the local offset, and
		/// stamps written before and after that change would no longer compare directly.
		/// </summary>
		public bool UpdateNewDto(NewDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			// The stamp has to be set before this call; otherwise the caller's old UpdatedAt would
			// be written. The flag from the repository is passed through unchanged.
			bool isUpdate = GenericRepository.Update<NewDto>(dto);
			return isUpdate;
		}

		/// <summary>
		/// Every Delete call in this class passes null as the second argument. The flag is returned
		/// as the repository gives it; nothing here checks that a row existed beforehand.
		/// </summary>
		public bool DeleteNewDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<NewDto>(id, null);
		}

		public System.Collections.Generic.List<NewTypeDto> GetAllNewTypeDto()
		{
			// fetch all NewTypees
			return (GenericRepository.GetAll<NewTypeDto>("name", true, "")).ToList();

		}

		public NewTypeDto GetNewTypeDto(System.Guid id)
		{
			// fetch NewTypees by Id
			NewTypeDto dto = GenericRepository.Get<NewTypeDto>((object)id);
			return dto;
		}

		public bool AddNewTypeDto(NewTypeDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<NewTypeDto>(dto);
			return newID;
		}

		public bool UpdateNewTypeDto(NewTypeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<NewTypeDto>(dto);
			return isUpdate;
		}

		public bool DeleteNewTypeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<NewTypeDto>(id, null);
		}

		public System.Collections.Generic.List<OperationalRequirementDto> GetAllOperationalRequirementDto()
		{
			// fetch all OperationalRequirementes
			return (GenericRepository.GetAll<OperationalRequirementDto>("name", true, "")).ToList();

		}

		public OperationalRequirementDto GetOperationalRequirementDto(System.Guid id)
		{
			// fetch OperationalRequirementes by Id
			OperationalRequirementDto dto = GenericRepository.Get<OperationalRequirementDto>((object)id);
			return dto;
		}

		public bool AddOperationalRequirementDto(OperationalRequirementDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<OperationalRequirementDto>(dto);
			return newID;
		}

		public bool UpdateOperationalRequirementDto(OperationalRequirementDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<OperationalRequirementDto>(dto);
			return isUpdate;
		}

		public bool DeleteOperationalRequirementDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<OperationalRequirementDto>(id, null);
		}

		/// <summary>
		/// Unlike the name-ordered lists, this passes null as the first GetAll argument, so no
		/// column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<PalmDto> GetAllPalmDto()
		{
			// fetch all Palmes
			return (GenericRepository.GetAll<PalmDto>(null, true, "")).ToList();

		}

		public PalmDto GetPalmDto(System.Guid id)
		{
			// fetch Palmes by Id
			PalmDto dto = GenericRepository.Get<PalmDto>((object)id);
			return dto;
		}

		public bool AddPalmDto(PalmDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<PalmDto>(dto);
			return newID;
		}

		public bool UpdatePalmDto(PalmDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<PalmDto>(dto);
			return isUpdate;
		}

		public bool DeletePalmDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<PalmDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, as for PalmDto; no column name is supplied.
		/// </summary>
		public System.Collections.Generic.List<ProfileDepartmentDto> GetAllProfileDepartmentDto()
		{
			// fetch all ProfileDepartmentes
			return (GenericRepository.GetAll<ProfileDepartmentDto>(null, true, "")).ToList();

		}

		public ProfileDepartmentDto GetProfileDepartmentDto(System.Guid id)
		{
			// fetch ProfileDepartmentes by Id
			ProfileDepartmentDto dto = GenericRepository.Get<ProfileDepartmentDto>((object)id);
			return dto;
		}

		public bool AddProfileDepartmentDto(ProfileDepartmentDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ProfileDepartmentDto>(dto);
			return newID;
		}

		public bool UpdateProfileDepartmentDto(ProfileDepartmentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ProfileDepartmentDto>(dto);
			return isUpdate;
		}

		public bool DeleteProfileDepartmentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileDepartmentDto>(id, null);
		}

		/// <summary>
		/// Ordered by "name", like NewDto, RoleDto, ScheduleDto and ScaleServiceDto.
		/// </summary>
		public System.Collections.Generic.List<ProfileDto> GetAllProfileDto()
		{
			// fetch all Profilees
			return (GenericRepository.GetAll<ProfileDto>("name", true, "")).ToList();

		}

		public ProfileDto GetProfileDto(System.Guid id)
		{
			// fetch Profilees by Id
			ProfileDto dto = GenericRepository.Get<ProfileDto>((object)id);
			return dto;
		}

		public bool AddProfileDto(ProfileDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ProfileDto>(dto);
			return newID;
		}

		public bool UpdateProfileDto(ProfileDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ProfileDto>(dto);
			return isUpdate;
		}

		/// <summary>
		/// Deletes only the profile row by id. Rows of other types that may refer to this profile,
		/// such as ProfileDepartmentDto or ProfileMonthScheduleDto, are not touched here.
		/// </summary>
		public bool DeleteProfileDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<ProfileMonthScheduleDto> GetAllProfileMonthScheduleDto()
		{
			// fetch all ProfileMonthScheduleses
			return (GenericRepository.GetAll<ProfileMonthScheduleDto>(null, true, "")).ToList();

		}

		public ProfileMonthScheduleDto GetProfileMonthScheduleDto(System.Guid id)
		{
			// fetch ProfileMonthScheduleses by Id
			ProfileMonthScheduleDto dto = GenericRepository.Get<ProfileMonthScheduleDto>((object)id);
			return dto;
		}

		public bool AddProfileMonthScheduleDto(ProfileMonthScheduleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ProfileMonthScheduleDto>(dto);
			return newID;
		}

		/// <summary>
		/// Same local-time stamp as UpdateNewDto, applied to the caller's object before the write.
		/// </summary>
		public bool UpdateProfileMonthScheduleDto(ProfileMonthScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ProfileMonthScheduleDto>(dto);
			return isUpdate;
		}

		public bool DeleteProfileMonthScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileMonthScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ReasonContingentDto> GetAllReasonContingentDto()
		{
			// fetch all ReasonContingentes
			return (GenericRepository.GetAll<ReasonContingentDto>(null, true, "")).ToList();

		}

		public ReasonContingentDto GetReasonContingentDto(System.Guid id)
		{
			// fetch ReasonContingentes by Id
			ReasonContingentDto dto = GenericRepository.Get<ReasonContingentDto>((object)id);
			return dto;
		}

		public bool AddReasonContingentDto(ReasonContingentDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ReasonContingentDto>(dto);
			return newID;
		}

		public bool UpdateReasonContingentDto(ReasonContingentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ReasonContingentDto>(dto);
			return isUpdate;
		}

		public bool DeleteReasonContingentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ReasonContingentDto>(id, null);
		}

		/// <summary>
		/// This list passes "Name" with a capital N, while the other name-ordered lists pass
		/// "name". Any change in GetAll that matches column names case-sensitively would treat this
		/// type differently from the others.
		/// </summary>
		public System.Collections.Generic.List<ReasonDto> GetAllReasonDto()
		{
			// fetch all Reasones
			return (GenericRepository.GetAll<ReasonDto>("Name", true, "")).ToList();

		}

		public ReasonDto GetReasonDto(System.Guid id)
		{
			// fetch Reasones by Id
			ReasonDto dto = GenericRepository.Get<ReasonDto>((object)id);
			return dto;
		}

		public bool AddReasonDto(ReasonDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ReasonDto>(dto);
			return newID;
		}

		public bool UpdateReasonDto(ReasonDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ReasonDto>(dto);
			return isUpdate;
		}

		public bool DeleteReasonDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ReasonDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for the card
		/// list.
		/// </summary>
		public System.Collections.Generic.List<RfidCardDto> GetAllRfidCardDto()
		{
			// fetch all RfidCardes
			return (GenericRepository.GetAll<RfidCardDto>(null, true, "")).ToList();

		}

		public RfidCardDto GetRfidCardDto(System.Guid id)
		{
			// fetch RfidCardes by Id
			RfidCardDto dto = GenericRepository.Get<RfidCardDto>((object)id);
			return dto;
		}

		public bool AddRfidCardDto(RfidCardDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<RfidCardDto>(dto);
			return newID;
		}

		/// <summary>
		/// The stamp is applied to the caller's object before the write, as in every Update method
		/// here. A false result still leaves the new time on the object.
		/// </summary>
		public bool UpdateRfidCardDto(RfidCardDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<RfidCardDto>(dto);
			return isUpdate;
		}

		public bool DeleteRfidCardDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<RfidCardDto>(id, null);
		}

		/// <summary>
		/// Ordered by "name" in lower case.
		/// </summary>
		public System.Collections.Generic.List<RoleDto> GetAllRoleDto()
		{
			// fetch all Roleses
			return (GenericRepository.GetAll<RoleDto>("name", true, "")).ToList();

		}

		public RoleDto GetRoleDto(System.Guid id)
		{
			// fetch Roleses by Id
			RoleDto dto = GenericRepository.Get<RoleDto>((object)id);
			return dto;
		}

		public bool AddRoleDto(RoleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<RoleDto>(dto);
			return newID;
		}

		public bool UpdateRoleDto(RoleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<RoleDto>(dto);
			return isUpdate;
		}

		public bool DeleteRoleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<RoleDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<SalaryTypeDto> GetAllSalaryTypeDto()
		{
			// fetch all SalaryTypees
			return (GenericRepository.GetAll<SalaryTypeDto>(null, true, "")).ToList();

		}

		public SalaryTypeDto GetSalaryTypeDto(System.Guid id)
		{
			// fetch SalaryTypees by Id
			SalaryTypeDto dto = GenericRepository.Get<SalaryTypeDto>((object)id);
			return dto;
		}

		public bool AddSalaryTypeDto(SalaryTypeDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<SalaryTypeDto>(dto);
			return newID;
		}

		public bool UpdateSalaryTypeDto(SalaryTypeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<SalaryTypeDto>(dto);
			return isUpdate;
		}

		public bool DeleteSalaryTypeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SalaryTypeDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<ScaleDto> GetAllScaleDto()
		{
			// fetch all Scalees
			return (GenericRepository.GetAll<ScaleDto>(null, true, "")).ToList();

		}

		public ScaleDto GetScaleDto(System.Guid id)
		{
			// fetch Scalees by Id
			ScaleDto dto = GenericRepository.Get<ScaleDto>((object)id);
			return dto;
		}

		public bool AddScaleDto(ScaleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScaleDto>(dto);
			return newID;
		}

		public bool UpdateScaleDto(ScaleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScaleDto>(dto);
			return isUpdate;
		}

		/// <summary>
		/// Deletes only the ScaleDto row by id. ScaleRuleDto rows are not touched by this method.
		/// </summary>
		public bool DeleteScaleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleRuleDto> GetAllScaleRuleDto()
		{
			// fetch all ScaleRuleses
			return (GenericRepository.GetAll<ScaleRuleDto>(null, true, "")).ToList();

		}

		public ScaleRuleDto GetScaleRuleDto(System.Guid id)
		{
			// fetch ScaleRuleses by Id
			ScaleRuleDto dto = GenericRepository.Get<ScaleRuleDto>((object)id);
			return dto;
		}

		public bool AddScaleRuleDto(ScaleRuleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScaleRuleDto>(dto);
			return newID;
		}

		public bool UpdateScaleRuleDto(ScaleRuleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScaleRuleDto>(dto);
			return isUpdate;
		}

		public bool DeleteScaleRuleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleRuleDto>(id, null);
		}

		/// <summary>
		/// Ordered by "name", while ScaleServiceRuleDto and ScaleServiceScheduleDto pass null.
		/// </summary>
		public System.Collections.Generic.List<ScaleServiceDto> GetAllScaleServiceDto()
		{
			// fetch all ScaleServicees
			return (GenericRepository.GetAll<ScaleServiceDto>("name", true, "")).ToList();

		}

		public ScaleServiceDto GetScaleServiceDto(System.Guid id)
		{
			// fetch ScaleServicees by Id
			ScaleServiceDto dto = GenericRepository.Get<ScaleServiceDto>((object)id);
			return dto;
		}

		public bool AddScaleServiceDto(ScaleServiceDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScaleServiceDto>(dto);
			return newID;
		}

		public bool UpdateScaleServiceDto(ScaleServiceDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScaleServiceDto>(dto);
			return isUpdate;
		}

		public bool DeleteScaleServiceDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleServiceRuleDto> GetAllScaleServiceRuleDto()
		{
			// fetch all ScaleServiceRuleses
			return (GenericRepository.GetAll<ScaleServiceRuleDto>(null, true, "")).ToList();

		}

		public ScaleServiceRuleDto GetScaleServiceRuleDto(System.Guid id)
		{
			// fetch ScaleServiceRuleses by Id
			ScaleServiceRuleDto dto = GenericRepository.Get<ScaleServiceRuleDto>((object)id);
			return dto;
		}

		public bool AddScaleServiceRuleDto(ScaleServiceRuleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScaleServiceRuleDto>(dto);
			return newID;
		}

		public bool UpdateScaleServiceRuleDto(ScaleServiceRuleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScaleServiceRuleDto>(dto);
			return isUpdate;
		}

		public bool DeleteScaleServiceRuleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceRuleDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleServiceScheduleDto> GetAllScaleServiceScheduleDto()
		{
			// fetch all ScaleServiceScheduleses
			return (GenericRepository.GetAll<ScaleServiceScheduleDto>(null, true, "")).ToList();

		}

		public ScaleServiceScheduleDto GetScaleServiceScheduleDto(System.Guid id)
		{
			// fetch ScaleServiceScheduleses by Id
			ScaleServiceScheduleDto dto = GenericRepository.Get<ScaleServiceScheduleDto>((object)id);
			return dto;
		}

		public bool AddScaleServiceScheduleDto(ScaleServiceScheduleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScaleServiceScheduleDto>(dto);
			return newID;
		}

		public bool UpdateScaleServiceScheduleDto(ScaleServiceScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScaleServiceScheduleDto>(dto);
			return isUpdate;
		}

		public bool DeleteScaleServiceScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleBreakDto> GetAllScheduleBreakDto()
		{
			// fetch all ScheduleBreakes
			return (GenericRepository.GetAll<ScheduleBreakDto>(null, true, "")).ToList();

		}

		public ScheduleBreakDto GetScheduleBreakDto(System.Guid id)
		{
			// fetch ScheduleBreakes by Id
			ScheduleBreakDto dto = GenericRepository.Get<ScheduleBreakDto>((object)id);
			return dto;
		}

		public bool AddScheduleBreakDto(ScheduleBreakDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleBreakDto>(dto);
			return newID;
		}

		public bool UpdateScheduleBreakDto(ScheduleBreakDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleBreakDto>(dto);
			return isUpdate;
		}

		public bool DeleteScheduleBreakDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleBreakDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<ScheduleChangeDto> GetAllScheduleChangeDto()
		{
			// fetch all ScheduleChangees
			return (GenericRepository.GetAll<ScheduleChangeDto>(null, true, "")).ToList();

		}

		public ScheduleChangeDto GetScheduleChangeDto(System.Guid id)
		{
			// fetch ScheduleChangees by Id
			ScheduleChangeDto dto = GenericRepository.Get<ScheduleChangeDto>((object)id);
			return dto;
		}

		public bool AddScheduleChangeDto(ScheduleChangeDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleChangeDto>(dto);
			return newID;
		}

		/// <summary>
		/// Same local-time stamp as the other Update methods, set on the caller's object before the
		/// write.
		/// </summary>
		public bool UpdateScheduleChangeDto(ScheduleChangeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleChangeDto>(dto);
			return isUpdate;
		}

		public bool DeleteScheduleChangeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleChangeDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for change
		/// requests.
		/// </summary>
		public System.Collections.Generic.List<ScheduleChangeRequestDto> GetAllScheduleChangeRequestDto()
		{
			// fetch all ScheduleChangeRequestes
			return (GenericRepository.GetAll<ScheduleChangeRequestDto>(null, true, "")).ToList();

		}

		public ScheduleChangeRequestDto GetScheduleChangeRequestDto(System.Guid id)
		{
			// fetch ScheduleChangeRequestes by Id
			ScheduleChangeRequestDto dto = GenericRepository.Get<ScheduleChangeRequestDto>((object)id);
			return dto;
		}

		public bool AddScheduleChangeRequestDto(ScheduleChangeRequestDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleChangeRequestDto>(dto);
			return newID;
		}

		/// <summary>
		/// The stamp is set before the write, so a failed update still leaves the caller's object
		/// with the new time.
		/// </summary>
		public bool UpdateScheduleChangeRequestDto(ScheduleChangeRequestDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleChangeRequestDto>(dto);
			return isUpdate;
		}

		public bool DeleteScheduleChangeRequestDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleChangeRequestDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleDepartmentDto> GetAllScheduleDepartmentDto()
		{
			// fetch all ScheduleDepartmentes
			return (GenericRepository.GetAll<ScheduleDepartmentDto>(null, true, "")).ToList();

		}

		public ScheduleDepartmentDto GetScheduleDepartmentDto(System.Guid id)
		{
			// fetch ScheduleDepartmentes by Id
			ScheduleDepartmentDto dto = GenericRepository.Get<ScheduleDepartmentDto>((object)id);
			return dto;
		}

		public bool AddScheduleDepartmentDto(ScheduleDepartmentDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleDepartmentDto>(dto);
			return newID;
		}

		public bool UpdateScheduleDepartmentDto(ScheduleDepartmentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleDepartmentDto>(dto);
			return isUpdate;
		}

		public bool DeleteScheduleDepartmentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleDepartmentDto>(id, null);
		}

		/// <summary>
		/// Ordered by "name", while the other schedule-related lists in this class pass null.
		/// </summary>
		public System.Collections.Generic.List<ScheduleDto> GetAllScheduleDto()
		{
			// fetch all Scheduleses
			return (GenericRepository.GetAll<ScheduleDto>("name", true, "")).ToList();

		}

		public ScheduleDto GetScheduleDto(System.Guid id)
		{
			// fetch Scheduleses by Id
			ScheduleDto dto = GenericRepository.Get<ScheduleDto>((object)id);
			return dto;
		}

		public bool AddScheduleDto(ScheduleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleDto>(dto);
			return newID;
		}

		public bool UpdateScheduleDto(ScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleDto>(dto);
			return isUpdate;
		}

		/// <summary>
		/// Deletes only the ScheduleDto row by id. Rows of types such as ScheduleBreakDto or
		/// ScheduleDepartmentDto are not removed by this method.
		/// </summary>
		public bool DeleteScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleSequenceDto> GetAllScheduleSequenceDto()
		{
			// fetch all ScheduleSequenceses
			return (GenericRepository.GetAll<ScheduleSequenceDto>(null, true, "")).ToList();

		}

		public ScheduleSequenceDto GetScheduleSequenceDto(System.Guid id)
		{
			// fetch ScheduleSequenceses by Id
			ScheduleSequenceDto dto = GenericRepository.Get<ScheduleSequenceDto>((object)id);
			return dto;
		}

		public bool AddScheduleSequenceDto(ScheduleSequenceDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<ScheduleSequenceDto>(dto);
			return newID;
		}

		public bool UpdateScheduleSequenceDto(ScheduleSequenceDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<ScheduleSequenceDto>(dto);
			return isUpdate;
		}

		public bool DeleteScheduleSequenceDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleSequenceDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<SchoolScheduleDto> GetAllSchoolScheduleDto()
		{
			// fetch all SchoolScheduleses
			return (GenericRepository.GetAll<SchoolScheduleDto>(null, true, "")).ToList();

		}

		public SchoolScheduleDto GetSchoolScheduleDto(System.Guid id)
		{
			// fetch SchoolScheduleses by Id
			SchoolScheduleDto dto = GenericRepository.Get<SchoolScheduleDto>((object)id);
			return dto;
		}

		public bool AddSchoolScheduleDto(SchoolScheduleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<SchoolScheduleDto>(dto);
			return newID;
		}

		public bool UpdateSchoolScheduleDto(SchoolScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<SchoolScheduleDto>(dto);
			return isUpdate;
		}

		public bool DeleteSchoolScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SchoolScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<SchoolScheduleScaleDto> GetAllSchoolScheduleScaleDto()
		{
			// fetch all SchoolScheduleScalees
			return (GenericRepository.GetAll<SchoolScheduleScaleDto>(null, true, "")).ToList();

		}

		public SchoolScheduleScaleDto GetSchoolScheduleScaleDto(System.Guid id)
		{
			// fetch SchoolScheduleScalees by Id
			SchoolScheduleScaleDto dto = GenericRepository.Get<SchoolScheduleScaleDto>((object)id);
			return dto;
		}

		public bool AddSchoolScheduleScaleDto(SchoolScheduleScaleDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<SchoolScheduleScaleDto>(dto);
			return newID;
		}

		public bool UpdateSchoolScheduleScaleDto(SchoolScheduleScaleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<SchoolScheduleScaleDto>(dto);
			return isUpdate;
		}

		public bool DeleteSchoolScheduleScaleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SchoolScheduleScaleDto>(id, null);
		}

		/// <summary>
		/// Passes null as the first GetAll argument, so no column name is supplied for this type.
		/// </summary>
		public System.Collections.Generic.List<SectorDependentDto> GetAllSectorDependentDto()
		{
			// fetch all SectorDependentes
			return (GenericRepository.GetAll<SectorDependentDto>(null, true, "")).ToList();

		}

		public SectorDependentDto GetSectorDependentDto(System.Guid id)
		{
			// fetch SectorDependentes by Id
			SectorDependentDto dto = GenericRepository.Get<SectorDependentDto>((object)id);
			return dto;
		}

		public bool AddSectorDependentDto(SectorDependentDto dto)
		{
			// Add a new
			bool newID = GenericRepository.Insert<SectorDependentDto>(dto);
			return newID;
		}

		/// <summary>
		/// Same local-time stamp as the other Update methods. A false result from Update still
		/// leaves the new time on the caller's object.
		/// </summary>
		public bool UpdateSectorDependentDto(SectorDependentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			bool isUpdate = GenericRepository.Update<SectorDependentDto>(dto);
			return isUpdate;
		}

		public bool DeleteSectorDependentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SectorDependentDto>(id, null);
		}

	}
}
