using DataLayer.Repositories;
using System;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
	public partial class DataLayerDtos
	{
		public System.Collections.Generic.List<NewDto> GetAllNewDto()
		{
			// fetch all Newes
			return GenericRepository.GetAll<NewDto>("name", true, "").ToList();

		}

		public NewDto GetNewDto(System.Guid id)
		{
			// fetch Newes by Id
			return GenericRepository.Get<NewDto>(id);
		}

		public bool AddNewDto(NewDto dto)
		{
			// Add a new
			return GenericRepository.Insert<NewDto>(dto);
		}

		public bool UpdateNewDto(NewDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<NewDto>(dto);
		}

		public bool DeleteNewDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<NewDto>(id, null);
		}

		public System.Collections.Generic.List<NewTypeDto> GetAllNewTypeDto()
		{
			// fetch all NewTypees
			return GenericRepository.GetAll<NewTypeDto>("name", true, "").ToList();

		}

		public NewTypeDto GetNewTypeDto(System.Guid id)
		{
			// fetch NewTypees by Id
			return GenericRepository.Get<NewTypeDto>(id);
		}

		public bool AddNewTypeDto(NewTypeDto dto)
		{
			// Add a new
			return GenericRepository.Insert<NewTypeDto>(dto);
		}

		public bool UpdateNewTypeDto(NewTypeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<NewTypeDto>(dto);
		}

		public bool DeleteNewTypeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<NewTypeDto>(id, null);
		}

		public System.Collections.Generic.List<OperationalRequirementDto> GetAllOperationalRequirementDto()
		{
			// fetch all OperationalRequirementes
			return GenericRepository.GetAll<OperationalRequirementDto>("name", true, "").ToList();

		}

		public OperationalRequirementDto GetOperationalRequirementDto(System.Guid id)
		{
			// fetch OperationalRequirementes by Id
			return GenericRepository.Get<OperationalRequirementDto>(id);
		}

		public bool AddOperationalRequirementDto(OperationalRequirementDto dto)
		{
			// Add a new
			return GenericRepository.Insert<OperationalRequirementDto>(dto);
		}

		public bool UpdateOperationalRequirementDto(OperationalRequirementDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<OperationalRequirementDto>(dto);
		}

		public bool DeleteOperationalRequirementDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<OperationalRequirementDto>(id, null);
		}

		public System.Collections.Generic.List<PalmDto> GetAllPalmDto()
		{
			// fetch all Palmes
			return GenericRepository.GetAll<PalmDto>(null, true, "").ToList();

		}

		public PalmDto GetPalmDto(System.Guid id)
		{
			// fetch Palmes by Id
			return GenericRepository.Get<PalmDto>(id);
		}

		public bool AddPalmDto(PalmDto dto)
		{
			// Add a new
			return GenericRepository.Insert<PalmDto>(dto);
		}

		public bool UpdatePalmDto(PalmDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<PalmDto>(dto);
		}

		public bool DeletePalmDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<PalmDto>(id, null);
		}

		public System.Collections.Generic.List<ProfileDepartmentDto> GetAllProfileDepartmentDto()
		{
			// fetch all ProfileDepartmentes
			return GenericRepository.GetAll<ProfileDepartmentDto>(null, true, "").ToList();

		}

		public ProfileDepartmentDto GetProfileDepartmentDto(System.Guid id)
		{
			// fetch ProfileDepartmentes by Id
			return GenericRepository.Get<ProfileDepartmentDto>(id);
		}

		public bool AddProfileDepartmentDto(ProfileDepartmentDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ProfileDepartmentDto>(dto);
		}

		public bool UpdateProfileDepartmentDto(ProfileDepartmentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ProfileDepartmentDto>(dto);
		}

		public bool DeleteProfileDepartmentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileDepartmentDto>(id, null);
		}

		public System.Collections.Generic.List<ProfileDto> GetAllProfileDto()
		{
			// fetch all Profilees
			return GenericRepository.GetAll<ProfileDto>("name", true, "").ToList();

		}

		public ProfileDto GetProfileDto(System.Guid id)
		{
			// fetch Profilees by Id
			return GenericRepository.Get<ProfileDto>(id);
		}

		public bool AddProfileDto(ProfileDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ProfileDto>(dto);
		}

		public bool UpdateProfileDto(ProfileDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ProfileDto>(dto);
		}

		public bool DeleteProfileDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileDto>(id, null);
		}

		public System.Collections.Generic.List<ProfileMonthScheduleDto> GetAllProfileMonthScheduleDto()
		{
			// fetch all ProfileMonthScheduleses
			return GenericRepository.GetAll<ProfileMonthScheduleDto>(null, true, "").ToList();

		}

		public ProfileMonthScheduleDto GetProfileMonthScheduleDto(System.Guid id)
		{
			// fetch ProfileMonthScheduleses by Id
			return GenericRepository.Get<ProfileMonthScheduleDto>(id);
		}

		public bool AddProfileMonthScheduleDto(ProfileMonthScheduleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ProfileMonthScheduleDto>(dto);
		}

		public bool UpdateProfileMonthScheduleDto(ProfileMonthScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ProfileMonthScheduleDto>(dto);
		}

		public bool DeleteProfileMonthScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ProfileMonthScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ReasonContingentDto> GetAllReasonContingentDto()
		{
			// fetch all ReasonContingentes
			return GenericRepository.GetAll<ReasonContingentDto>(null, true, "").ToList();

		}

		public ReasonContingentDto GetReasonContingentDto(System.Guid id)
		{
			// fetch ReasonContingentes by Id
			return GenericRepository.Get<ReasonContingentDto>(id);
		}

		public bool AddReasonContingentDto(ReasonContingentDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ReasonContingentDto>(dto);
		}

		public bool UpdateReasonContingentDto(ReasonContingentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ReasonContingentDto>(dto);
		}

		public bool DeleteReasonContingentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ReasonContingentDto>(id, null);
		}

		public System.Collections.Generic.List<ReasonDto> GetAllReasonDto()
		{
			// fetch all Reasones
			return GenericRepository.GetAll<ReasonDto>("Name", true, "").ToList();

		}

		public ReasonDto GetReasonDto(System.Guid id)
		{
			// fetch Reasones by Id
			return GenericRepository.Get<ReasonDto>(id);
		}

		public bool AddReasonDto(ReasonDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ReasonDto>(dto);
		}

		public bool UpdateReasonDto(ReasonDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ReasonDto>(dto);
		}

		public bool DeleteReasonDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ReasonDto>(id, null);
		}

		public System.Collections.Generic.List<RfidCardDto> GetAllRfidCardDto()
		{
			// fetch all RfidCardes
			return GenericRepository.GetAll<RfidCardDto>(null, true, "").ToList();

		}

		public RfidCardDto GetRfidCardDto(System.Guid id)
		{
			// fetch RfidCardes by Id
			return GenericRepository.Get<RfidCardDto>(id);
		}

		public bool AddRfidCardDto(RfidCardDto dto)
		{
			// Add a new
			return GenericRepository.Insert<RfidCardDto>(dto);
		}

		public bool UpdateRfidCardDto(RfidCardDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<RfidCardDto>(dto);
		}

		public bool DeleteRfidCardDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<RfidCardDto>(id, null);
		}

		public System.Collections.Generic.List<RoleDto> GetAllRoleDto()
		{
			// fetch all Roleses
			return GenericRepository.GetAll<RoleDto>("name", true, "").ToList();

		}

		public RoleDto GetRoleDto(System.Guid id)
		{
			// fetch Roleses by Id
			return GenericRepository.Get<RoleDto>(id);
		}

		public bool AddRoleDto(RoleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<RoleDto>(dto);
		}

		public bool UpdateRoleDto(RoleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<RoleDto>(dto);
		}

		public bool DeleteRoleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<RoleDto>(id, null);
		}

		public System.Collections.Generic.List<SalaryTypeDto> GetAllSalaryTypeDto()
		{
			// fetch all SalaryTypees
			return GenericRepository.GetAll<SalaryTypeDto>(null, true, "").ToList();

		}

		public SalaryTypeDto GetSalaryTypeDto(System.Guid id)
		{
			// fetch SalaryTypees by Id
			return GenericRepository.Get<SalaryTypeDto>(id);
		}

		public bool AddSalaryTypeDto(SalaryTypeDto dto)
		{
			// Add a new
			return GenericRepository.Insert<SalaryTypeDto>(dto);
		}

		public bool UpdateSalaryTypeDto(SalaryTypeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<SalaryTypeDto>(dto);
		}

		public bool DeleteSalaryTypeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SalaryTypeDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleDto> GetAllScaleDto()
		{
			// fetch all Scalees
			return GenericRepository.GetAll<ScaleDto>(null, true, "").ToList();

		}

		public ScaleDto GetScaleDto(System.Guid id)
		{
			// fetch Scalees by Id
			return GenericRepository.Get<ScaleDto>(id);
		}

		public bool AddScaleDto(ScaleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScaleDto>(dto);
		}

		public bool UpdateScaleDto(ScaleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScaleDto>(dto);
		}

		public bool DeleteScaleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleRuleDto> GetAllScaleRuleDto()
		{
			// fetch all ScaleRuleses
			return GenericRepository.GetAll<ScaleRuleDto>(null, true, "").ToList();

		}

		public ScaleRuleDto GetScaleRuleDto(System.Guid id)
		{
			// fetch ScaleRuleses by Id
			return GenericRepository.Get<ScaleRuleDto>(id);
		}

		public bool AddScaleRuleDto(ScaleRuleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScaleRuleDto>(dto);
		}

		public bool UpdateScaleRuleDto(ScaleRuleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScaleRuleDto>(dto);
		}

		public bool DeleteScaleRuleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleRuleDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleServiceDto> GetAllScaleServiceDto()
		{
			// fetch all ScaleServicees
			return GenericRepository.GetAll<ScaleServiceDto>("name", true, "").ToList();

		}

		public ScaleServiceDto GetScaleServiceDto(System.Guid id)
		{
			// fetch ScaleServicees by Id
			return GenericRepository.Get<ScaleServiceDto>(id);
		}

		public bool AddScaleServiceDto(ScaleServiceDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScaleServiceDto>(dto);
		}

		public bool UpdateScaleServiceDto(ScaleServiceDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScaleServiceDto>(dto);
		}

		public bool DeleteScaleServiceDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleServiceRuleDto> GetAllScaleServiceRuleDto()
		{
			// fetch all ScaleServiceRuleses
			return GenericRepository.GetAll<ScaleServiceRuleDto>(null, true, "").ToList();

		}

		public ScaleServiceRuleDto GetScaleServiceRuleDto(System.Guid id)
		{
			// fetch ScaleServiceRuleses by Id
			return GenericRepository.Get<ScaleServiceRuleDto>(id);
		}

		public bool AddScaleServiceRuleDto(ScaleServiceRuleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScaleServiceRuleDto>(dto);
		}

		public bool UpdateScaleServiceRuleDto(ScaleServiceRuleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScaleServiceRuleDto>(dto);
		}

		public bool DeleteScaleServiceRuleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceRuleDto>(id, null);
		}

		public System.Collections.Generic.List<ScaleServiceScheduleDto> GetAllScaleServiceScheduleDto()
		{
			// fetch all ScaleServiceScheduleses
			return GenericRepository.GetAll<ScaleServiceScheduleDto>(null, true, "").ToList();

		}

		public ScaleServiceScheduleDto GetScaleServiceScheduleDto(System.Guid id)
		{
			// fetch ScaleServiceScheduleses by Id
			return GenericRepository.Get<ScaleServiceScheduleDto>(id);
		}

		public bool AddScaleServiceScheduleDto(ScaleServiceScheduleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScaleServiceScheduleDto>(dto);
		}

		public bool UpdateScaleServiceScheduleDto(ScaleServiceScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScaleServiceScheduleDto>(dto);
		}

		public bool DeleteScaleServiceScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScaleServiceScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleBreakDto> GetAllScheduleBreakDto()
		{
			// fetch all ScheduleBreakes
			return GenericRepository.GetAll<ScheduleBreakDto>(null, true, "").ToList();

		}

		public ScheduleBreakDto GetScheduleBreakDto(System.Guid id)
		{
			// fetch ScheduleBreakes by Id
			return GenericRepository.Get<ScheduleBreakDto>(id);
		}

		public bool AddScheduleBreakDto(ScheduleBreakDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleBreakDto>(dto);
		}

		public bool UpdateScheduleBreakDto(ScheduleBreakDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleBreakDto>(dto);
		}

		public bool DeleteScheduleBreakDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleBreakDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleChangeDto> GetAllScheduleChangeDto()
		{
			// fetch all ScheduleChangees
			return GenericRepository.GetAll<ScheduleChangeDto>(null, true, "").ToList();

		}

		public ScheduleChangeDto GetScheduleChangeDto(System.Guid id)
		{
			// fetch ScheduleChangees by Id
			return GenericRepository.Get<ScheduleChangeDto>(id);
		}

		public bool AddScheduleChangeDto(ScheduleChangeDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleChangeDto>(dto);
		}

		public bool UpdateScheduleChangeDto(ScheduleChangeDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleChangeDto>(dto);
		}

		public bool DeleteScheduleChangeDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleChangeDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleChangeRequestDto> GetAllScheduleChangeRequestDto()
		{
			// fetch all ScheduleChangeRequestes
			return GenericRepository.GetAll<ScheduleChangeRequestDto>(null, true, "").ToList();

		}

		public ScheduleChangeRequestDto GetScheduleChangeRequestDto(System.Guid id)
		{
			// fetch ScheduleChangeRequestes by Id
			return GenericRepository.Get<ScheduleChangeRequestDto>(id);
		}

		public bool AddScheduleChangeRequestDto(ScheduleChangeRequestDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleChangeRequestDto>(dto);
		}

		public bool UpdateScheduleChangeRequestDto(ScheduleChangeRequestDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleChangeRequestDto>(dto);
		}

		public bool DeleteScheduleChangeRequestDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleChangeRequestDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleDepartmentDto> GetAllScheduleDepartmentDto()
		{
			// fetch all ScheduleDepartmentes
			return GenericRepository.GetAll<ScheduleDepartmentDto>(null, true, "").ToList();

		}

		public ScheduleDepartmentDto GetScheduleDepartmentDto(System.Guid id)
		{
			// fetch ScheduleDepartmentes by Id
			return GenericRepository.Get<ScheduleDepartmentDto>(id);
		}

		public bool AddScheduleDepartmentDto(ScheduleDepartmentDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleDepartmentDto>(dto);
		}

		public bool UpdateScheduleDepartmentDto(ScheduleDepartmentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleDepartmentDto>(dto);
		}

		public bool DeleteScheduleDepartmentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleDepartmentDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleDto> GetAllScheduleDto()
		{
			// fetch all Scheduleses
			return GenericRepository.GetAll<ScheduleDto>("name", true, "").ToList();

		}

		public ScheduleDto GetScheduleDto(System.Guid id)
		{
			// fetch Scheduleses by Id
			return GenericRepository.Get<ScheduleDto>(id);
		}

		public bool AddScheduleDto(ScheduleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleDto>(dto);
		}

		public bool UpdateScheduleDto(ScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleDto>(dto);
		}

		public bool DeleteScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<ScheduleSequenceDto> GetAllScheduleSequenceDto()
		{
			// fetch all ScheduleSequenceses
			return GenericRepository.GetAll<ScheduleSequenceDto>(null, true, "").ToList();

		}

		public ScheduleSequenceDto GetScheduleSequenceDto(System.Guid id)
		{
			// fetch ScheduleSequenceses by Id
			return GenericRepository.Get<ScheduleSequenceDto>(id);
		}

		public bool AddScheduleSequenceDto(ScheduleSequenceDto dto)
		{
			// Add a new
			return GenericRepository.Insert<ScheduleSequenceDto>(dto);
		}

		public bool UpdateScheduleSequenceDto(ScheduleSequenceDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<ScheduleSequenceDto>(dto);
		}

		public bool DeleteScheduleSequenceDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<ScheduleSequenceDto>(id, null);
		}

		public System.Collections.Generic.List<SchoolScheduleDto> GetAllSchoolScheduleDto()
		{
			// fetch all SchoolScheduleses
			return GenericRepository.GetAll<SchoolScheduleDto>(null, true, "").ToList();

		}

		public SchoolScheduleDto GetSchoolScheduleDto(System.Guid id)
		{
			// fetch SchoolScheduleses by Id
			return GenericRepository.Get<SchoolScheduleDto>(id);
		}

		public bool AddSchoolScheduleDto(SchoolScheduleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<SchoolScheduleDto>(dto);
		}

		public bool UpdateSchoolScheduleDto(SchoolScheduleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<SchoolScheduleDto>(dto);
		}

		public bool DeleteSchoolScheduleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SchoolScheduleDto>(id, null);
		}

		public System.Collections.Generic.List<SchoolScheduleScaleDto> GetAllSchoolScheduleScaleDto()
		{
			// fetch all SchoolScheduleScalees
			return GenericRepository.GetAll<SchoolScheduleScaleDto>(null, true, "").ToList();

		}

		public SchoolScheduleScaleDto GetSchoolScheduleScaleDto(System.Guid id)
		{
			// fetch SchoolScheduleScalees by Id
			return GenericRepository.Get<SchoolScheduleScaleDto>(id);
		}

		public bool AddSchoolScheduleScaleDto(SchoolScheduleScaleDto dto)
		{
			// Add a new
			return GenericRepository.Insert<SchoolScheduleScaleDto>(dto);
		}

		public bool UpdateSchoolScheduleScaleDto(SchoolScheduleScaleDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<SchoolScheduleScaleDto>(dto);
		}

		public bool DeleteSchoolScheduleScaleDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SchoolScheduleScaleDto>(id, null);
		}

		public System.Collections.Generic.List<SectorDependentDto> GetAllSectorDependentDto()
		{
			// fetch all SectorDependentes
			return GenericRepository.GetAll<SectorDependentDto>(null, true, "").ToList();

		}

		public SectorDependentDto GetSectorDependentDto(System.Guid id)
		{
			// fetch SectorDependentes by Id
			return GenericRepository.Get<SectorDependentDto>(id);
		}

		public bool AddSectorDependentDto(SectorDependentDto dto)
		{
			// Add a new
			return GenericRepository.Insert<SectorDependentDto>(dto);
		}

		public bool UpdateSectorDependentDto(SectorDependentDto dto)
		{
			// Update a new
			dto.UpdatedAt = System.DateTime.Now;
			return GenericRepository.Update<SectorDependentDto>(dto);
		}

		public bool DeleteSectorDependentDto(System.Guid id)
		{
			//Delete a new
			return GenericRepository.Delete<SectorDependentDto>(id, null);
		}

	}
}
