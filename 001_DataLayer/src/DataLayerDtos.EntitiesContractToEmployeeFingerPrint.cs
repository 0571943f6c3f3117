/*
 * Wraps GenericRepository in one-call data-access methods for catalogue entities (contracts, cost
 * centers, countries, departments, devices and their types, brands and models, documents and
 * document types) and for employee-related records. Most entities get the same set of methods:
 * list all, get by Guid, add, update and delete. Each one forwards straight to the matching
 * generic repository method, with the DTO type as the type argument. Updates stamp UpdatedAt on
 * the caller's object before forwarding, while inserts pass the object through untouched. No
 * fields or shared state are kept in this code, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using time.track.logic.Dtos;
using Dapper;
using static Dapper.SqlMapper;
using System.Transactions;
using DataLayer.Repositories;
using time.track.utils;
namespace DataLayer
{
    public partial class DataLayerDtos
    {
        // ContingentDto
        public bool UpdateContingentDto(ContingentDto dto)
        {
            // Stamps the caller's own object before the write, so the new UpdatedAt stays on the
            // passed ContingentDto whatever Update returns. DateTime.Now is local machine time,
            // not UTC.
            dto.UpdatedAt = DateTime.Now;
            // The bool from GenericRepository.Update is handed back unchanged. Callers learn about
            // success or failure only from this value, and nothing is retried or logged here.
            return GenericRepository.Update(dto);
        }

        /// <summary>
        /// The Guid is not checked or looked up first. The ContingentDto type argument on Delete is
        /// the only thing that tells the generic repository which mapping to remove from.
        /// </summary>
        public bool DeleteContingentDto(Guid id)
        {
            return GenericRepository.Delete<ContingentDto>(id);
        }

        // ContractDto
        public List<ContractDto> GetAllContractDto()
        {
            // Passes the literal "name" as the only argument, as every catalogue list in this file
            // does. ToList copies the repository's sequence into a new List, so callers get an
            // indexable list they can change without touching the repository result.
            return GenericRepository.GetAll<ContractDto>("name").ToList();
        }

        /// <summary>
        /// Returns whatever GenericRepository.Get yields for the Guid, with no mapping, defaulting
        /// or caching in between.
        /// </summary>
        public ContractDto GetContractDto(Guid id)
        {
            return GenericRepository.Get<ContractDto>(id);
        }

        /// <summary>
        /// Unlike the update path, no timestamp is set on insert, so UpdatedAt and any other audit
        /// fields reach the repository exactly as the caller left them.
        /// </summary>
        public bool AddContractDto(ContractDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateContractDto(ContractDto dto)
        {
            // This assignment must come before the Update call so that the stamped time is part of
            // the object the repository writes. Swapping the two lines would persist the old
            // value.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteContractDto(Guid id)
        {
            // Removes a contract by its own Guid only. Rows linked to the contract are not touched
            // here; DeleteEmployeeContractDtoByContract below is a separate call.
            return GenericRepository.Delete<ContractDto>(id);
        }

        // CostCenterDto
        public List<CostCenterDto> GetAllCostCenterDto()
        {
            // Cost centers use the same "name" argument as the other catalogue lists, and ToList
            // materialises the result before returning.
            return GenericRepository.GetAll<CostCenterDto>("name").ToList();
        }

        public CostCenterDto GetCostCenterDto(Guid id)
        {
            return GenericRepository.Get<CostCenterDto>(id);
        }

        public bool AddCostCenterDto(CostCenterDto dto)
        {
            // Passes the CostCenterDto by reference. Any values the repository writes back onto
            // the object during insert remain visible to the caller.
            return GenericRepository.Insert(dto);
        }

        public bool UpdateCostCenterDto(CostCenterDto dto)
        {
            // Example: a CostCenterDto loaded with UpdatedAt 08:00 and saved at 14:30 leaves this
            // method carrying 14:30 local time, even if Update then returns false.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteCostCenterDto(Guid id)
        {
            return GenericRepository.Delete<CostCenterDto>(id);
        }

        // CountryDto
        public List<CountryDto> GetAllCountryDto()
        {
            // Countries follow the same list pattern, with "name" passed to GetAll.
            return GenericRepository.GetAll<CountryDto>("name").ToList();
        }

        public CountryDto GetCountryDto(Guid id)
        {
            return GenericRepository.Get<CountryDto>(id);
        }

        public bool AddCountryDto(CountryDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateCountryDto(CountryDto dto)
        {
            // The UpdatedAt stamp is repeated in every update wrapper. A new entity added here
            // needs the same line to keep its timestamp current.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteCountryDto(Guid id)
        {
            return GenericRepository.Delete<CountryDto>(id);
        }

        // DepartmentDto
        public List<DepartmentDto> GetAllDepartmentDto()
        {
            // Departments are listed with the same "name" argument as the other catalogue types.
            return GenericRepository.GetAll<DepartmentDto>("name").ToList();
        }

        public DepartmentDto GetDepartmentDto(Guid id)
        {
            return GenericRepository.Get<DepartmentDto>(id);
        }

        public bool AddDepartmentDto(DepartmentDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDepartmentDto(DepartmentDto dto)
        {
            // Stamping mutates the caller's object. Saving the same DepartmentDto twice changes
            // UpdatedAt twice, once per call.
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDepartmentDto(Guid id)
        {
            return GenericRepository.Delete<DepartmentDto>(id);
        }

        // DeviceDto
        public List<DeviceDto> GetAllDeviceDto()
        {
            // Devices use the "name" argument like the other catalogue tables.
            return GenericRepository.GetAll<DeviceDto>("name").ToList();
        }

        public DeviceDto GetDeviceDto(Guid id)
        {
            // Nothing here joins the device to its type, brand or model. The returned DeviceDto
            // holds only what the repository maps for that Guid.
            return GenericRepository.Get<DeviceDto>(id);
        }

        public bool AddDeviceDto(DeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDeviceDto(DeviceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDeviceDto(Guid id)
        {
            return GenericRepository.Delete<DeviceDto>(id);
        }

        // DeviceTypeBrandDto
        public List<DeviceTypeBrandDto> GetAllDeviceTypeBrandDto()
        {
            // DeviceTypeBrandDto, DeviceTypeDto and DeviceTypeModelDto each have their own
            // independent wrappers. No method here links or checks a model against its type or
            // brand, so that consistency is left to callers.
            return GenericRepository.GetAll<DeviceTypeBrandDto>("name").ToList();
        }

        public DeviceTypeBrandDto GetDeviceTypeBrandDto(Guid id)
        {
            return GenericRepository.Get<DeviceTypeBrandDto>(id);
        }

        public bool AddDeviceTypeBrandDto(DeviceTypeBrandDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDeviceTypeBrandDto(DeviceTypeBrandDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDeviceTypeBrandDto(Guid id)
        {
            // Deleting a brand is a single repository call with no cascade or check of the models
            // or devices that refer to it.
            return GenericRepository.Delete<DeviceTypeBrandDto>(id);
        }

        // DeviceTypeDto
        public List<DeviceTypeDto> GetAllDeviceTypeDto()
        {
            return GenericRepository.GetAll<DeviceTypeDto>("name").ToList();
        }

        public DeviceTypeDto GetDeviceTypeDto(Guid id)
        {
            return GenericRepository.Get<DeviceTypeDto>(id);
        }

        public bool AddDeviceTypeDto(DeviceTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDeviceTypeDto(DeviceTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDeviceTypeDto(Guid id)
        {
            // Same single-call delete for device types. The bool result is the only signal of
            // whether anything was removed.
            return GenericRepository.Delete<DeviceTypeDto>(id);
        }

        // DeviceTypeModelDto
        public List<DeviceTypeModelDto> GetAllDeviceTypeModelDto()
        {
            return GenericRepository.GetAll<DeviceTypeModelDto>("name").ToList();
        }

        public DeviceTypeModelDto GetDeviceTypeModelDto(Guid id)
        {
            return GenericRepository.Get<DeviceTypeModelDto>(id);
        }

        public bool AddDeviceTypeModelDto(DeviceTypeModelDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDeviceTypeModelDto(DeviceTypeModelDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDeviceTypeModelDto(Guid id)
        {
            // Device models are deleted independently of their types or brands, by the model's own
            // Guid.
            return GenericRepository.Delete<DeviceTypeModelDto>(id);
        }

        // DocumentDto
        public List<DocumentDto> GetAllDocumentDto(bool forAccess = false)
        {
            // GetAll receives three arguments here: "name", true, and a SQL fragment starting with
            // AND, chosen by forAccess. With the default false the fragment is "AND path IS NOT
            // NULL", so only documents that have a path are returned. With true it is "AND path IS
            // NULL", so only documents without one are returned. No single call returns both
            // groups.
            return GenericRepository.GetAll<DocumentDto>("name", true, forAccess ? "AND path IS NULL" : "AND path IS NOT NULL").ToList();
        }

        public DocumentDto GetDocumentDto(Guid id)
        {
            // Unlike the list above, this lookup applies no path filter. A Guid resolves whether
            // or not the document has a path.
            return GenericRepository.Get<DocumentDto>(id);
        }

        public bool AddDocumentDto(DocumentDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDocumentDto(DocumentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // Documents are stamped like every other entity; nothing about the path column is
            // examined on update.
            return GenericRepository.Update(dto);
        }

        public bool DeleteDocumentDto(Guid id)
        {
            return GenericRepository.Delete<DocumentDto>(id);
        }

        // DocumentTypeDto
        public List<DocumentTypeDto> GetAllDocumentTypeDto()
        {
            // Document types use the plain "name" list with no extra filter, unlike DocumentDto.
            return GenericRepository.GetAll<DocumentTypeDto>("name").ToList();
        }

        public DocumentTypeDto GetDocumentTypeDto(Guid id)
        {
            return GenericRepository.Get<DocumentTypeDto>(id);
        }

        public bool AddDocumentTypeDto(DocumentTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateDocumentTypeDto(DocumentTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteDocumentTypeDto(Guid id)
        {
            return GenericRepository.Delete<DocumentTypeDto>(id);
        }

        // EmployeeAlertDto
        public List<EmployeeAlertDto> GetAllEmployeeAlertDto()
        {
            // From here on, the employee-related lists call GetAll with no arguments, unlike the
            // "name" passed for catalogue types. Whatever defaults GetAll has for those parameters
            // then apply.
            return GenericRepository.GetAll<EmployeeAlertDto>().ToList();
        }

        public EmployeeAlertDto GetEmployeeAlertDto(Guid id)
        {
            return GenericRepository.Get<EmployeeAlertDto>(id);
        }

        public bool AddEmployeeAlertDto(EmployeeAlertDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeAlertDto(EmployeeAlertDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeAlertDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeAlertDto>(id);
        }

        // EmployeeAutomaticInOutDto
        public List<EmployeeAutomaticInOutDto> GetAllEmployeeAutomaticInOutDto()
        {
            // Every automatic in/out record is loaded. Nothing restricts by employee or date here,
            // so callers must filter the returned list themselves.
            return GenericRepository.GetAll<EmployeeAutomaticInOutDto>().ToList();
        }

        public EmployeeAutomaticInOutDto GetEmployeeAutomaticInOutDto(Guid id)
        {
            return GenericRepository.Get<EmployeeAutomaticInOutDto>(id);
        }

        public bool AddEmployeeAutomaticInOutDto(EmployeeAutomaticInOutDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeAutomaticInOutDto(EmployeeAutomaticInOutDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeAutomaticInOutDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeAutomaticInOutDto>(id);
        }

        // EmployeeBioPhotoDto
        public List<EmployeeBioPhotoDto> GetAllEmployeeBioPhotoDto()
        {
            // Bio photo records are loaded in full for every employee, so the cost grows with the
            // size of the whole table.
            return GenericRepository.GetAll<EmployeeBioPhotoDto>().ToList();
        }

        public EmployeeBioPhotoDto GetEmployeeBioPhotoDto(Guid id)
        {
            return GenericRepository.Get<EmployeeBioPhotoDto>(id);
        }

        public bool AddEmployeeBioPhotoDto(EmployeeBioPhotoDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeBioPhotoDto(EmployeeBioPhotoDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // Update stamps UpdatedAt, but no photo content is checked or transformed before the
            // record reaches the repository.
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeBioPhotoDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeBioPhotoDto>(id);
        }

        // EmployeeCareerFunctionDto
        public List<EmployeeCareerFunctionDto> GetAllEmployeeCareerFunctionDto()
        {
            // Career function records are listed without arguments, like the other
            // employee-related tables.
            return GenericRepository.GetAll<EmployeeCareerFunctionDto>().ToList();
        }

        public EmployeeCareerFunctionDto GetEmployeeCareerFunctionDto(Guid id)
        {
            return GenericRepository.Get<EmployeeCareerFunctionDto>(id);
        }

        public bool AddEmployeeCareerFunctionDto(EmployeeCareerFunctionDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeCareerFunctionDto(EmployeeCareerFunctionDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeCareerFunctionDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeCareerFunctionDto>(id);
        }

        // EmployeeContingentDto
        public List<EmployeeContingentDto> GetAllEmployeeContingentDto()
        {
            // Contingent assignments are listed unfiltered. Any link back to ContingentDto is left
            // to the caller.
            return GenericRepository.GetAll<EmployeeContingentDto>().ToList();
        }

        public EmployeeContingentDto GetEmployeeContingentDto(Guid id)
        {
            return GenericRepository.Get<EmployeeContingentDto>(id);
        }

        public bool AddEmployeeContingentDto(EmployeeContingentDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeContingentDto(EmployeeContingentDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeContingentDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeContingentDto>(id);
        }

        // EmployeeContingentValueDto
        public List<EmployeeContingentValueDto> GetAllEmployeeContingentValueDto()
        {
            // Contingent values are loaded without arguments or filtering, like the other employee
            // tables.
            return GenericRepository.GetAll<EmployeeContingentValueDto>().ToList();
        }

        public EmployeeContingentValueDto GetEmployeeContingentValueDto(Guid id)
        {
            return GenericRepository.Get<EmployeeContingentValueDto>(id);
        }

        public bool AddEmployeeContingentValueDto(EmployeeContingentValueDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeContingentValueDto(EmployeeContingentValueDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // The value record carries the new UpdatedAt after this line, whether or not the
            // repository write succeeds.
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeContingentValueDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeContingentValueDto>(id);
        }

        // EmployeeContractDto
        public List<EmployeeContractDto> GetAllEmployeeContractDto()
        {
            return GenericRepository.GetAll<EmployeeContractDto>().ToList();
        }

        public EmployeeContractDto GetEmployeeContractDto(Guid id)
        {
            // Looks up one employee-contract record by its own Guid, not by a contract or employee
            // id.
            return GenericRepository.Get<EmployeeContractDto>(id);
        }

        public bool AddEmployeeContractDto(EmployeeContractDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeContractDto(EmployeeContractDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeContractDto(Guid id)
        {
            // Removes a single EmployeeContractDto identified by its own Guid, using the
            // one-argument Delete overload.
            return GenericRepository.Delete<EmployeeContractDto>(id);
        }

        public bool DeleteEmployeeContractDtoByContract(Guid idContract)
        {
            // Passes "idContract" as a second argument alongside the Guid, unlike the
            // single-argument delete above. The Guid given here is a contract id, so the
            // repository matches it under that name instead of the record's own id.
            return GenericRepository.Delete<EmployeeContractDto>(idContract, "idContract");
        }

        // EmployeeCostCenterAllocationDto
        public List<EmployeeCostCenterAllocationDto> GetAllEmployeeCostCenterAllocationDto()
        {
            // Cost center allocation records are loaded in full, with no arguments passed to
            // GetAll.
            return GenericRepository.GetAll<EmployeeCostCenterAllocationDto>().ToList();
        }

        public EmployeeCostCenterAllocationDto GetEmployeeCostCenterAllocationDto(Guid id)
        {
            return GenericRepository.Get<EmployeeCostCenterAllocationDto>(id);
        }

        public bool AddEmployeeCostCenterAllocationDto(EmployeeCostCenterAllocationDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeCostCenterAllocationDto(EmployeeCostCenterAllocationDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeCostCenterAllocationDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeCostCenterAllocationDto>(id);
        }

        // EmployeeCostCenterDto
        public List<EmployeeCostCenterDto> GetAllEmployeeCostCenterDto()
        {
            // Employee cost center links are listed unfiltered, like the other employee-related
            // tables.
            return GenericRepository.GetAll<EmployeeCostCenterDto>().ToList();
        }

        public EmployeeCostCenterDto GetEmployeeCostCenterDto(Guid id)
        {
            return GenericRepository.Get<EmployeeCostCenterDto>(id);
        }

        public bool AddEmployeeCostCenterDto(EmployeeCostCenterDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeCostCenterDto(EmployeeCostCenterDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeCostCenterDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeCostCenterDto>(id);
        }

        // EmployeeDataChangedDto
        public List<EmployeeDataChangedDto> GetAllEmployeeDataChangedDto()
        {
            // Every data-change record is returned. Nothing here narrows the list by employee or
            // time, so its size grows with the table.
            return GenericRepository.GetAll<EmployeeDataChangedDto>().ToList();
        }

        public EmployeeDataChangedDto GetEmployeeDataChangedDto(Guid id)
        {
            return GenericRepository.Get<EmployeeDataChangedDto>(id);
        }

        public bool AddEmployeeDataChangedDto(EmployeeDataChangedDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeDataChangedDto(EmployeeDataChangedDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // A data-change record that is edited receives a fresh UpdatedAt in the same way as
            // any other entity.
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeDataChangedDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeDataChangedDto>(id);
        }

        // EmployeeDocumentTypeDto
        public List<EmployeeDocumentTypeDto> GetAllEmployeeDocumentTypeDto()
        {
            // Employee document type links are listed without the "name" argument that
            // DocumentTypeDto uses.
            return GenericRepository.GetAll<EmployeeDocumentTypeDto>().ToList();
        }

        public EmployeeDocumentTypeDto GetEmployeeDocumentTypeDto(Guid id)
        {
            return GenericRepository.Get<EmployeeDocumentTypeDto>(id);
        }

        public bool AddEmployeeDocumentTypeDto(EmployeeDocumentTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeDocumentTypeDto(EmployeeDocumentTypeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeDocumentTypeDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeDocumentTypeDto>(id);
        }

        // EmployeeDto
        public List<EmployeeDto> GetAllEmployeeDto()
        {
            // Employees are listed with no arguments, unlike the name-based catalogue lists, so
            // the repository defaults apply.
            return GenericRepository.GetAll<EmployeeDto>().ToList();
        }

        public EmployeeDto GetEmployeeDto(Guid id)
        {
            return GenericRepository.Get<EmployeeDto>(id);
        }

        public bool AddEmployeeDto(EmployeeDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeDto(EmployeeDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            // The stamped EmployeeDto is written as one object. No related face, fingerprint,
            // contract or cost center records are updated with it.
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeDto(Guid id)
        {
            // Deleting an employee is a single repository call. The employee-related records in
            // this file are not removed by it.
            return GenericRepository.Delete<EmployeeDto>(id);
        }

        // EmployeeFaceDto
        public List<EmployeeFaceDto> GetAllEmployeeFaceDto()
        {
            // Face records for all employees are loaded together, with no filter passed to GetAll.
            return GenericRepository.GetAll<EmployeeFaceDto>().ToList();
        }

        public EmployeeFaceDto GetEmployeeFaceDto(Guid id)
        {
            return GenericRepository.Get<EmployeeFaceDto>(id);
        }

        public bool AddEmployeeFaceDto(EmployeeFaceDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeFaceDto(EmployeeFaceDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeFaceDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeFaceDto>(id);
        }

        // EmployeeFaceVisibleLightDto
        public List<EmployeeFaceVisibleLightDto> GetAllEmployeeFaceVisibleLightDto()
        {
            // Visible-light face records are a separate DTO from EmployeeFaceDto, each with its
            // own table-level wrappers.
            return GenericRepository.GetAll<EmployeeFaceVisibleLightDto>().ToList();
        }

        public EmployeeFaceVisibleLightDto GetEmployeeFaceVisibleLightDto(Guid id)
        {
            return GenericRepository.Get<EmployeeFaceVisibleLightDto>(id);
        }

        public bool AddEmployeeFaceVisibleLightDto(EmployeeFaceVisibleLightDto dto)
        {
            return GenericRepository.Insert(dto);
        }

        public bool UpdateEmployeeFaceVisibleLightDto(EmployeeFaceVisibleLightDto dto)
        {
            dto.UpdatedAt = DateTime.Now;
            return GenericRepository.Update(dto);
        }

        public bool DeleteEmployeeFaceVisibleLightDto(Guid id)
        {
            return GenericRepository.Delete<EmployeeFaceVisibleLightDto>(id);
        }

        // EmployeeFingerPrintDto
        public List<EmployeeFingerPrintDto> GetAllEmployeeFingerPrintDto()
        {
            // Fingerprint records for all employees are loaded at once and copied into a new List
            // by ToList.
            return GenericRepository.GetAll<EmployeeFingerPrintDto>().ToList();
        }

        public EmployeeFingerPrintDto GetEmployeeFingerPrintDto(Guid id)
        {
            // Returns the single fingerprint record for the Guid exactly as GenericRepository.Get
            // yields it.
            return GenericRepository.Get<EmployeeFingerPrintDto>(id);
        }
    }
}
