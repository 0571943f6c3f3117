/*
 * Forwards create, read, update and delete requests for a series of record types to
 * GenericRepository, with one group of methods per type and no caching or validation in between.
 * Reads either turn the repository's result into a List or return the single record found by its
 * Guid key. Writes pass the caller's object or key through and hand back the repository's bool.
 * Most update methods first set UpdatedAt on the caller's object to the current local time, so the
 * stamp travels with the record into the save; the parameter and package hour updates skip that
 * step. No state is kept between calls here, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        #region EmployeeFingerPrintDto

        /// <summary>
        /// The caller's object goes to the repository untouched: no field is set here, UpdatedAt
        /// included, and a null dto is handed on rather than rejected. The bool is the repository's
        /// own answer, and a false result is returned to the caller, not turned into an exception.
        /// </summary>
        public bool AddEmployeeFingerPrintDto(EmployeeFingerPrintDto dto)
        {
            return GenericRepository.Insert<EmployeeFingerPrintDto>(dto);
        }

        /// <summary>
        /// If dto is null, assigning UpdatedAt throws NullReferenceException here, before the
        /// repository is reached. Add and Delete methods have no such step and pass their input
        /// straight on.
        /// </summary>
        public bool UpdateEmployeeFingerPrintDto(EmployeeFingerPrintDto dto)
        {
            // The stamp is written before Update so the object the repository receives already
            // carries the time of this change. Setting it after the call would only alter the
            // caller's object once the repository has finished with it.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<EmployeeFingerPrintDto>(dto);
        }
        /// <summary>
        /// Only the key is passed, and the type argument alone tells the repository which record
        /// type to delete from. The same Guid given to a different Delete method therefore aims at
        /// a different record type.
        /// </summary>
        public bool DeleteEmployeeFingerPrintDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeFingerPrintDto>(id);
        }
        #endregion
        #region EmployeeMonthBalanceDto

        /// <summary>
        /// ToList runs the repository's sequence to completion inside this call and hands back a
        /// new List the caller may add to or remove from freely. Since ToList either returns a list
        /// or throws, this method never returns null; an empty sequence gives an empty list.
        /// </summary>
        public List<EmployeeMonthBalanceDto> GetAllEmployeeMonthBalanceDto()
        {
            return GenericRepository.GetAll<EmployeeMonthBalanceDto>().ToList();
        }

        /// <summary>
        /// One lookup by Guid key, with no fallback or second query. What comes back for a key with
        /// no record is decided by the repository, so check the result before use.
        /// </summary>
        public EmployeeMonthBalanceDto GetEmployeeMonthBalanceDto(Guid id)
        {
            return GenericRepository.Get<EmployeeMonthBalanceDto>(id);
        }

        public bool AddEmployeeMonthBalanceDto(EmployeeMonthBalanceDto dto)
        {
            // Unlike the update path, nothing stamps UpdatedAt on insert, so the record keeps
            // whatever UpdatedAt the caller set. Whether a record with the same key already exists
            // is not checked here and is left to the repository.
            return GenericRepository.Insert<EmployeeMonthBalanceDto>(dto);
        }

        public bool UpdateEmployeeMonthBalanceDto(EmployeeMonthBalanceDto dto)
        {
            // Reassigned on every call, so updating the same object twice replaces the earlier
            // stamp with the later one rather than keeping the first.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<EmployeeMonthBalanceDto>(dto);
        }

        public bool DeleteEmployeeMonthBalanceDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeMonthBalanceDto>(id);
        }
        #endregion
        #region EmployeeNotAllowVacationDto
        /// <summary>
        /// No filter or sort argument is passed, unlike the sport class and time zone lists in this
        /// class. Every stored record comes back, in whatever order the repository yields them.
        /// </summary>
        public List<EmployeeNotAllowVacationDto> GetAllEmployeeNotAllowVacationDto()
        {
            return GenericRepository.GetAll<EmployeeNotAllowVacationDto>().ToList();
        }

        public EmployeeNotAllowVacationDto GetEmployeeNotAllowVacationDto(Guid id)
        {
            return GenericRepository.Get<EmployeeNotAllowVacationDto>(id);
        }

        public bool AddEmployeeNotAllowVacationDto(EmployeeNotAllowVacationDto dto)
        {
            return GenericRepository.Insert<EmployeeNotAllowVacationDto>(dto);
        }

        public bool UpdateEmployeeNotAllowVacationDto(EmployeeNotAllowVacationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<EmployeeNotAllowVacationDto>(dto);
        }

        public bool DeleteEmployeeNotAllowVacationDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeNotAllowVacationDto>(id);
        }
        #endregion
        #region EmployeeOperationalSkillDto
        public List<EmployeeOperationalSkillDto> GetAllEmployeeOperationalSkillDto()
        {
            return GenericRepository.GetAll<EmployeeOperationalSkillDto>().ToList();
        }

        public EmployeeOperationalSkillDto GetEmployeeOperationalSkillDto(Guid id)
        {
            // Guid is a value type, so a null key can never reach the repository through this
            // method; any Guid value is passed on unchecked.
            return GenericRepository.Get<EmployeeOperationalSkillDto>(id);
        }

        public bool AddEmployeeOperationalSkillDto(EmployeeOperationalSkillDto dto)
        {
            return GenericRepository.Insert<EmployeeOperationalSkillDto>(dto);
        }

        public bool UpdateEmployeeOperationalSkillDto(EmployeeOperationalSkillDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update<EmployeeOperationalSkillDto>(dto);
        }

        public bool DeleteEmployeeOperationalSkillDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeOperationalSkillDto>(id);
        }
        #endregion
        #region EmployeeParameterDto
        public List<EmployeeParameterDto> GetAllEmployeeParameterDto()
        {
            return GenericRepository.GetAll<EmployeeParameterDto>().ToList();
        }

        public EmployeeParameterDto GetEmployeeParameterDto(Guid id)
        {
            return GenericRepository.Get<EmployeeParameterDto>(id);
        }

        public bool AddEmployeeParameterDto(EmployeeParameterDto dto)
        {
            return GenericRepository.Insert<EmployeeParameterDto>(dto);
        }

        public bool UpdateEmployeeParameterDto(EmployeeParameterDto dto)
        {
          
            // Unlike most update methods in this class, nothing sets UpdatedAt before this save.
            // The record reaches the repository with whatever UpdatedAt the caller left on it, and
            // a null dto is handed on instead of failing here on the stamp.
            return GenericRepository.Update<EmployeeParameterDto>(dto);
        }

        public bool DeleteEmployeeParameterDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeParameterDto>(id);
        }
        #endregion
        #region EmployeePackageHourDto
        /// <summary>
        /// The five methods in this group end in DtoDto while the record type ends in Dto; callers
        /// must use the names as spelled here.
        /// </summary>
        public List<EmployeePackageHourDto> GetAllEmployeePackageHourDtoDto()
        {
            return GenericRepository.GetAll<EmployeePackageHourDto>().ToList();
        }

        public EmployeePackageHourDto GetEmployeePackageHourDtoDto(Guid id)
        {
            return GenericRepository.Get<EmployeePackageHourDto>(id);
        }

        public bool AddEmployeePackageHourDtoDto(EmployeePackageHourDto dto)
        {
            return GenericRepository.Insert<EmployeePackageHourDto>(dto);
        }

        public bool UpdateEmployeePackageHourDtoDto(EmployeePackageHourDto dto)
        {

            // Like the parameter update, this one leaves UpdatedAt as the caller set it, so a
            // caller that relies on the stamp has to set it first.
            return GenericRepository.Update<EmployeePackageHourDto>(dto);
        }

        public bool DeleteEmployeePackageHourDtoDto(Guid id)
        {
            return GenericRepository.Delete<EmployeePackageHourDto>(id);
        }
        #endregion
        #region EmployeePictureDto
        public List<EmployeePictureDto> GetAllEmployeePictureDto()
        {
            // Each call queries the repository again and nothing is cached here, so two calls can
            // return different lists if records change in between.
            return GenericRepository.GetAll<EmployeePictureDto>().ToList();
        }

        public EmployeePictureDto GetEmployeePictureDto(Guid id)
        {
            return GenericRepository.Get<EmployeePictureDto>(id);
        }

        public bool AddEmployeePictureDto(EmployeePictureDto dto)
        {
            return GenericRepository.Insert<EmployeePictureDto>(dto);
        }

        public bool UpdateEmployeePictureDto(EmployeePictureDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeePictureDto>(dto);
        }

        public bool DeleteEmployeePictureDto(Guid id)
        {
            return GenericRepository.Delete<EmployeePictureDto>(id);
        }
        #endregion
        #region EmployeeProfileDto
        public List<EmployeeProfileDto> GetAllEmployeeProfileDto()
        {
            return GenericRepository.GetAll<EmployeeProfileDto>().ToList();
        }

        public EmployeeProfileDto GetEmployeeProfileDto(Guid id)
        {
            // Lookup is only by the record's own Guid key, and these methods offer no search by
            // any other field. Finding a profile by some other value means filtering the list from
            // GetAllEmployeeProfileDto.
            return GenericRepository.Get<EmployeeProfileDto>(id);
        }

        public bool AddEmployeeProfileDto(EmployeeProfileDto dto)
        {
            return GenericRepository.Insert<EmployeeProfileDto>(dto);
        }

        public bool UpdateEmployeeProfileDto(EmployeeProfileDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeProfileDto>(dto);
        }

        public bool DeleteEmployeeProfileDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeProfileDto>(id);
        }
        #endregion
        #region EmployeeProofOfLifeDto
        public List<EmployeeProofOfLifeDto> GetAllEmployeeProofOfLifeDto()
        {
            return GenericRepository.GetAll<EmployeeProofOfLifeDto>().ToList();
        }

        public EmployeeProofOfLifeDto GetEmployeeProofOfLifeDto(Guid id)
        {
            return GenericRepository.Get<EmployeeProofOfLifeDto>(id);
        }

        public bool AddEmployeeProofOfLifeDto(EmployeeProofOfLifeDto dto)
        {
            // The explicit type argument is the same one the compiler would infer from dto's
            // declared type. This call and the shorter Insert(dto) form used for other record
            // types in this class therefore reach the same generic method.
            return GenericRepository.Insert<EmployeeProofOfLifeDto>(dto);
        }

        public bool UpdateEmployeeProofOfLifeDto(EmployeeProofOfLifeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeProofOfLifeDto>(dto);
        }

        public bool DeleteEmployeeProofOfLifeDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeProofOfLifeDto>(id);
        }
        #endregion
        #region EmployeeRfidCardDto
        public List<EmployeeRfidCardDto> GetAllEmployeeRfidCardDto()
        {
            return GenericRepository.GetAll<EmployeeRfidCardDto>().ToList();
        }

        public EmployeeRfidCardDto GetEmployeeRfidCardDto(Guid id)
        {
            return GenericRepository.Get<EmployeeRfidCardDto>(id);
        }

        public bool AddEmployeeRfidCardDto(EmployeeRfidCardDto dto)
        {
            return GenericRepository.Insert<EmployeeRfidCardDto>(dto);
        }

        public bool UpdateEmployeeRfidCardDto(EmployeeRfidCardDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeRfidCardDto>(dto);
        }

        public bool DeleteEmployeeRfidCardDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeRfidCardDto>(id);
        }
        #endregion
        #region EmployeeSalaryDto
        public List<EmployeeSalaryDto> GetAllEmployeeSalaryDto()
        {
            return GenericRepository.GetAll<EmployeeSalaryDto>().ToList();
        }

        public EmployeeSalaryDto GetEmployeeSalaryDto(Guid id)
        {
            return GenericRepository.Get<EmployeeSalaryDto>(id);
        }

        public bool AddEmployeeSalaryDto(EmployeeSalaryDto dto)
        {
            return GenericRepository.Insert<EmployeeSalaryDto>(dto);
        }

        public bool UpdateEmployeeSalaryDto(EmployeeSalaryDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeSalaryDto>(dto);
        }

        public bool DeleteEmployeeSalaryDto(Guid id)
        {
            // A false result is passed back without a retry, log or exception in this method, so
            // each caller decides whether a failed delete matters.
            return GenericRepository.Delete<EmployeeSalaryDto>(id);
        }
        #endregion
        #region EmployeeScaleServiceDto
        public List<EmployeeScaleServiceDto> GetAllEmployeeScaleServiceDto()
        {
            return GenericRepository.GetAll<EmployeeScaleServiceDto>().ToList();
        }

        public EmployeeScaleServiceDto GetEmployeeScaleServiceDto(Guid id)
        {
            return GenericRepository.Get<EmployeeScaleServiceDto>(id);
        }

        public bool AddEmployeeScaleServiceDto(EmployeeScaleServiceDto dto)
        {
            return GenericRepository.Insert<EmployeeScaleServiceDto>(dto);
        }

        public bool UpdateEmployeeScaleServiceDto(EmployeeScaleServiceDto dto)
        {
            // Now is read once per call, so the stamp is the moment just before the repository
            // call, not the moment the save finishes.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeScaleServiceDto>(dto);
        }

        public bool DeleteEmployeeScaleServiceDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeScaleServiceDto>(id);
        }
        #endregion
        #region EmployeeSkillDto
        public List<EmployeeSkillDto> GetAllEmployeeSkillDto()
        {
            return GenericRepository.GetAll<EmployeeSkillDto>().ToList();
        }

        public EmployeeSkillDto GetEmployeeSkillDto(Guid id)
        {
            return GenericRepository.Get<EmployeeSkillDto>(id);
        }

        public bool AddEmployeeSkillDto(EmployeeSkillDto dto)
        {
            return GenericRepository.Insert<EmployeeSkillDto>(dto);
        }

        public bool UpdateEmployeeSkillDto(EmployeeSkillDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeSkillDto>(dto);
        }

        public bool DeleteEmployeeSkillDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeSkillDto>(id);
        }
        #endregion
        #region EmployeeSuperiorDto
        public List<EmployeeSuperiorDto> GetAllEmployeeSuperiorDto()
        {
            return GenericRepository.GetAll<EmployeeSuperiorDto>().ToList();
        }

        public EmployeeSuperiorDto GetEmployeeSuperiorDto(Guid id)
        {
            return GenericRepository.Get<EmployeeSuperiorDto>(id);
        }

        public bool AddEmployeeSuperiorDto(EmployeeSuperiorDto dto)
        {
            return GenericRepository.Insert<EmployeeSuperiorDto>(dto);
        }

        public bool UpdateEmployeeSuperiorDto(EmployeeSuperiorDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeSuperiorDto>(dto);
        }

        public bool DeleteEmployeeSuperiorDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeSuperiorDto>(id);
        }
        #endregion
        #region EmployeeTaskManagementDto
        public List<EmployeeTaskManagementDto> GetAllEmployeeTaskManagementDto()
        {
            return GenericRepository.GetAll<EmployeeTaskManagementDto>().ToList();
        }

        public EmployeeTaskManagementDto GetEmployeeTaskManagementDto(Guid id)
        {
            return GenericRepository.Get<EmployeeTaskManagementDto>(id);
        }

        public bool AddEmployeeTaskManagementDto(EmployeeTaskManagementDto dto)
        {
            return GenericRepository.Insert<EmployeeTaskManagementDto>(dto);
        }

        public bool UpdateEmployeeTaskManagementDto(EmployeeTaskManagementDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeTaskManagementDto>(dto);
        }

        public bool DeleteEmployeeTaskManagementDto(Guid id)
        {
            // Deleting by key needs no prior Get; the record does not have to be loaded first for
            // this call to be made.
            return GenericRepository.Delete<EmployeeTaskManagementDto>(id);
        }
        #endregion
        #region EmployeeTypeExtraHourDto
        public List<EmployeeTypeExtraHourDto> GetAllEmployeeTypeExtraHourDto()
        {
            return GenericRepository.GetAll<EmployeeTypeExtraHourDto>().ToList();
        }

        public EmployeeTypeExtraHourDto GetEmployeeTypeExtraHourDto(Guid id)
        {
            return GenericRepository.Get<EmployeeTypeExtraHourDto>(id);
        }

        public bool AddEmployeeTypeExtraHourDto(EmployeeTypeExtraHourDto dto)
        {
            // Add and Update both return the repository's bool, so callers can treat success the
            // same way for both. Neither checks here whether the record already exists.
            return GenericRepository.Insert<EmployeeTypeExtraHourDto>(dto);
        }

        public bool UpdateEmployeeTypeExtraHourDto(EmployeeTypeExtraHourDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeTypeExtraHourDto>(dto);
        }

        public bool DeleteEmployeeTypeExtraHourDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeTypeExtraHourDto>(id);
        }
        #endregion
        #region EmployeeWarningDto
        public List<EmployeeWarningDto> GetAllEmployeeWarningDto()
        {
            // Loads every EmployeeWarningDto record in one call with no paging, so the list grows
            // with the number of stored records.
            return GenericRepository.GetAll<EmployeeWarningDto>().ToList();
        }

        public EmployeeWarningDto GetEmployeeWarningDto(Guid id)
        {
            return GenericRepository.Get<EmployeeWarningDto>(id);
        }

        public bool AddEmployeeWarningDto(EmployeeWarningDto dto)
        {
            return GenericRepository.Insert<EmployeeWarningDto>(dto);
        }

        public bool UpdateEmployeeWarningDto(EmployeeWarningDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeWarningDto>(dto);
        }

        public bool DeleteEmployeeWarningDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeWarningDto>(id);
        }
        #endregion
        #region EmployeeZoneDto
        public List<EmployeeZoneDto> GetAllEmployeeZoneDto()
        {
            return GenericRepository.GetAll<EmployeeZoneDto>().ToList();
        }

        public EmployeeZoneDto GetEmployeeZoneDto(Guid id)
        {
            return GenericRepository.Get<EmployeeZoneDto>(id);
        }

        public bool AddEmployeeZoneDto(EmployeeZoneDto dto)
        {
            return GenericRepository.Insert<EmployeeZoneDto>(dto);
        }

        public bool UpdateEmployeeZoneDto(EmployeeZoneDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<EmployeeZoneDto>(dto);
        }

        public bool DeleteEmployeeZoneDto(Guid id)
        {
            // Nothing here removes records of other types that share this key; any such effect
            // comes from the repository or the store.
            return GenericRepository.Delete<EmployeeZoneDto>(id);
        }
        #endregion
        #region ExceptionDto
        public List<ExceptionDto> GetAllExceptionDto()
        {
            return GenericRepository.GetAll<ExceptionDto>().ToList();
        }

        public ExceptionDto GetExceptionDto(Guid id)
        {
            // A key that belongs to a record of another type is not detected here; the type
            // argument decides where the repository looks.
            return GenericRepository.Get<ExceptionDto>(id);
        }

        public bool AddExceptionDto(ExceptionDto dto)
        {
            return GenericRepository.Insert<ExceptionDto>(dto);
        }

        public bool UpdateExceptionDto(ExceptionDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<ExceptionDto>(dto);
        }

        public bool DeleteExceptionDto(Guid id)
        {
            return GenericRepository.Delete<ExceptionDto>(id);
        }
        #endregion
        #region ExceptionTypeDto
        public List<ExceptionTypeDto> GetAllExceptionTypeDto()
        {
            return GenericRepository.GetAll<ExceptionTypeDto>().ToList();
        }

        public ExceptionTypeDto GetExceptionTypeDto(Guid id)
        {
            return GenericRepository.Get<ExceptionTypeDto>(id);
        }

        public bool AddExceptionTypeDto(ExceptionTypeDto dto)
        {
            return GenericRepository.Insert<ExceptionTypeDto>(dto);
        }

        public bool UpdateExceptionTypeDto(ExceptionTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<ExceptionTypeDto>(dto);
        }

        public bool DeleteExceptionTypeDto(Guid id)
        {
            return GenericRepository.Delete<ExceptionTypeDto>(id);
        }
        #endregion
        #region ExtraHourDto
        public List<ExtraHourDto> GetAllExtraHourDto()
        {
            return GenericRepository.GetAll<ExtraHourDto>().ToList();
        }

        public ExtraHourDto GetExtraHourDto(Guid id)
        {
            return GenericRepository.Get<ExtraHourDto>(id);
        }

        public bool AddExtraHourDto(ExtraHourDto dto)
        {
            // No values are computed or filled in on insert, so everything the record needs must
            // already be set on dto when it arrives.
            return GenericRepository.Insert<ExtraHourDto>(dto);
        }

        public bool UpdateExtraHourDto(ExtraHourDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<ExtraHourDto>(dto);
        }

        public bool DeleteExtraHourDto(Guid id)
        {
            return GenericRepository.Delete<ExtraHourDto>(id);
        }
        #endregion
        #region FaceDto
        public List<FaceDto> GetAllFaceDto()
        {
            return GenericRepository.GetAll<FaceDto>().ToList();
        }

        public FaceDto GetFaceDto(Guid id)
        {
            return GenericRepository.Get<FaceDto>(id);
        }

        public bool AddFaceDto(FaceDto dto)
        {
            return GenericRepository.Insert<FaceDto>(dto);
        }

        public bool UpdateFaceDto(FaceDto dto)
        {
            // This assignment is the only change made to the record before saving; every other
            // field is sent exactly as the caller set it.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FaceDto>(dto);
        }

        public bool DeleteFaceDto(Guid id)
        {
            return GenericRepository.Delete<FaceDto>(id);
        }
        #endregion
        #region FaceVisibleLightDto
        public List<FaceVisibleLightDto> GetAllFaceVisibleLightDto()
        {
            return GenericRepository.GetAll<FaceVisibleLightDto>().ToList();
        }

        public FaceVisibleLightDto GetFaceVisibleLightDto(Guid id)
        {
            return GenericRepository.Get<FaceVisibleLightDto>(id);
        }

        public bool AddFaceVisibleLightDto(FaceVisibleLightDto dto)
        {
            return GenericRepository.Insert<FaceVisibleLightDto>(dto);
        }

        public bool UpdateFaceVisibleLightDto(FaceVisibleLightDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FaceVisibleLightDto>(dto);
        }

        public bool DeleteFaceVisibleLightDto(Guid id)
        {
            // The bool from Delete is returned as is, so a key that matches nothing is reported
            // however the repository reports it.
            return GenericRepository.Delete<FaceVisibleLightDto>(id);
        }
        #endregion
        #region FingerPrintDto
        public List<FingerPrintDto> GetAllFingerPrintDto()
        {
            return GenericRepository.GetAll<FingerPrintDto>().ToList();
        }

        public FingerPrintDto GetFingerPrintDto(Guid id)
        {
            return GenericRepository.Get<FingerPrintDto>(id);
        }

        public bool AddFingerPrintDto(FingerPrintDto dto)
        {
            // No other record type is written in this call; each method in this class touches
            // exactly one record type through one repository call.
            return GenericRepository.Insert<FingerPrintDto>(dto);
        }

        public bool UpdateFingerPrintDto(FingerPrintDto dto)
        {
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FingerPrintDto>(dto);
        }

        public bool DeleteFingerPrintDto(Guid id)
        {
            return GenericRepository.Delete<FingerPrintDto>(id);
        }
        #endregion
        #region FingerPrintTypeDto
        public List<FingerPrintTypeDto> GetAllFingerPrintTypeDto()
        {
            return GenericRepository.GetAll<FingerPrintTypeDto>().ToList();
        }

        public FingerPrintTypeDto GetFingerPrintTypeDto(Guid id)
        {
            return GenericRepository.Get<FingerPrintTypeDto>(id);
        }

        public bool AddFingerPrintTypeDto(FingerPrintTypeDto dto)
        {
            return GenericRepository.Insert<FingerPrintTypeDto>(dto);
        }

        public bool UpdateFingerPrintTypeDto(FingerPrintTypeDto dto)
        {
            // Same stamp-then-save order as the other stamping updates here: the time is set on
            // dto first, then the repository call's bool is returned.
            dto.UpdatedAt = DateTime.Now;

            return GenericRepository.Update<FingerPrintTypeDto>(dto);
        }

        public bool DeleteFingerPrintTypeDto(Guid id)
        {
            return GenericRepository.Delete<FingerPrintTypeDto>(id);
        }
        #endregion
        
    }
}
