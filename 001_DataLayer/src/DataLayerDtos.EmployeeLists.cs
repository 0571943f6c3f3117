/*
 * Reads rows related to a batch of employees, or to a single country, cloud service, employee or
 * visitor, from the main store. Each method builds SQL text, runs it through
 * GenericRepository.QueryCustom, and returns a materialized list. Most batch methods follow one
 * pattern: return early on a null or empty list, splice the ids into an IN list, filter out
 * soft-deleted rows in the main table and any joined parent table, and sort by employee and then
 * by a date, code or name. That sorting keeps each employee's rows together. A few methods sort by
 * a single column instead, and their rows from different employees are mixed.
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
        /// <summary>
        /// Rows are sorted by employee and then by code within each employee.
        /// </summary>
        public List<EmployeeTypeExtraHourDto> GetEmployeeTypeExtraHourListDto(List<Guid> idEmployeesList)
        {
            // Returning early keeps an empty IN list out of the SQL, which SQL Server would
            // reject as a syntax error.
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeTypeExtraHourDto>();

            // SET DATEFORMAT ymd makes the session read date strings in year-month-day order,
            // whatever the login's language default is.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT etee.*
                FROM EmployeesTypeExtraHours etee
                WHERE etee.deletedAt IS NULL AND etee.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY etee.idEmployees, etee.code ";

            // QueryCustom gets null as its second argument in every method here, because all
            // values are already written into the SQL text.
            return GenericRepository.QueryCustom<EmployeeTypeExtraHourDto>(query, null).ToList();
        }

        /// <summary>
        /// No empty check is needed, since one Guid always turns into a quoted value in its default
        /// hyphenated form. The country's types are sorted by code.
        /// </summary>
        public List<TypeExtraHourByCountryDto> GetTypeExtraHourByCountryListDto(Guid idCountry)
        {
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT t.*
                FROM TypeExtraHoursByCountry t
                WHERE t.deletedAt IS NULL AND t.idCountry = '{idCountry}'
                ORDER BY t.code ";

            return GenericRepository.QueryCustom<TypeExtraHourByCountryDto>(query, null).ToList();
        }

        public List<EmployeeWorkCityDto> GetEmployeeWorkCityListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeWorkCityDto>();

            // The inner join also drops links whose City is soft-deleted.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT e.*
                FROM EmployeeWorkCity e
                JOIN City c ON c.idCity = e.idCity
                WHERE e.deletedAt IS NULL AND c.deletedAt IS NULL 
                AND e.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY e.idEmployees, e.startDate ";

            // Each employee's work cities are sorted by startDate ascending, so that employee's
            // history runs from earliest to latest.
            return GenericRepository.QueryCustom<EmployeeWorkCityDto>(query, null).ToList();
        }

        public List<EmployeeSuperiorDto> GetEmployeeSuperiorListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeSuperiorDto>();

            // The join on Employees uses es.idEmployees, so links whose own employee is
            // soft-deleted are dropped. The superior's employee row is not checked. Rows are
            // sorted by employee and then by level ascending.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT es.*
                FROM EmployeeSuperior es
                JOIN Employees e ON e.idEmployees = es.idEmployees
                WHERE es.deletedAt IS NULL AND e.deletedAt IS NULL 
                AND es.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY es.idEmployees, es.level ";

            return GenericRepository.QueryCustom<EmployeeSuperiorDto>(query, null).ToList();
        }

        public List<VacationResumeDto> GetVacationResumeListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<VacationResumeDto>();

            // This table keys on idEmployee, not idEmployees, and rows are sorted by employee and
            // then by year ascending.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM VacationsResume 
                WHERE deletedAt IS NULL 
                AND idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY idEmployee, year ";

            return GenericRepository.QueryCustom<VacationResumeDto>(query, null).ToList();
        }

        public List<EmployeeNotAllowVacationDto> GetEmployeeNotAllowVacationListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeNotAllowVacationDto>();

            // Only deletion of the period rows is checked, since there is no join. Each employee's
            // periods are sorted by startDate.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeesNotAllowVacations 
                WHERE deletedAt IS NULL 
                AND idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY idEmployees, startDate ";

            return GenericRepository.QueryCustom<EmployeeNotAllowVacationDto>(query, null).ToList();
        }

        public List<EmployeeProfileDto> GetEmployeeProfileListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeProfileDto>();

            // The join drops links to a soft-deleted Profile, and each employee's profiles are
            // sorted by dataInit.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT ep.*
                FROM EmployeeProfile ep 
                JOIN Profile p ON p.idProfile = ep.idProfile
                WHERE ep.deletedAt IS NULL AND p.deletedAt IS NULL
                AND ep.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY ep.idEmployee, ep.dataInit ";

            return GenericRepository.QueryCustom<EmployeeProfileDto>(query, null).ToList();
        }

        public List<EmployeeScaleServiceDto> GetEmployeeScaleServiceListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeScaleServiceDto>();

            // The join on id_ScalesServices drops assignments to soft-deleted scales. Each
            // employee's assignments are sorted by startDate.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT es.*
                FROM EmployeesScalesServices es
                JOIN ScalesServices s ON s.id_ScalesServices = es.id_ScalesServices
                WHERE es.deletedAt IS NULL AND s.deletedAt IS NULL 
                AND es.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY es.idEmployees, es.startDate ";

            return GenericRepository.QueryCustom<EmployeeScaleServiceDto>(query, null).ToList();
        }

        public List<HourPackageManualAdjustmentDto> GetHourPackageManualAdjustmentListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<HourPackageManualAdjustmentDto>();

            // Year and month are both sorted descending, so each employee's latest adjustment
            // comes first.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM HoursPackageManualAdjustments 
                WHERE deletedAt IS NULL 
                AND idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY idEmployees, year DESC, month DESC ";

            return GenericRepository.QueryCustom<HourPackageManualAdjustmentDto>(query, null).ToList();
        }

        public List<EmployeeAutomaticInOutDto> GetEmployeeAutomaticInOutListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeAutomaticInOutDto>();

            // This table also keys on idEmployee. Each employee's periods are sorted by beginDate.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeesAutomaticInsOuts 
                WHERE deletedAt IS NULL 
                AND idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY idEmployee, beginDate ";

            return GenericRepository.QueryCustom<EmployeeAutomaticInOutDto>(query, null).ToList();
        }

        public List<CloudServiceEmployeeDto> GetCloudServiceEmployeeListDtoByCloudService(Guid idCloudService)
        {
            // The query has no ORDER BY, so the row order is whatever the server returns.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM CloudServiceEmployees
                WHERE deletedAt IS NULL 
                AND idCloudService = '{idCloudService}' ";

            return GenericRepository.QueryCustom<CloudServiceEmployeeDto>(query, null).ToList();
        }

        /// <summary>
        /// This returns the Zone rows themselves, not the employee-zone links.
        /// GetEmployeeZoneListDto returns the links.
        /// </summary>
        public List<ZoneDto> GetZoneListDtoByEmployee(Guid idEmployees)
        {
            // There is no DISTINCT, so a zone linked to the employee by two live link rows is
            // returned twice.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT z.*
                FROM EmployeesZones ez
                JOIN Zones z ON z.idZones = ez.idZones
                WHERE ez.deletedAt IS NULL AND z.deletedAt IS NULL 
                AND ez.idEmployees = '{idEmployees}'
                ORDER BY z.name ";

            return GenericRepository.QueryCustom<ZoneDto>(query, null).ToList();
        }

        public List<EmployeeZoneDto> GetEmployeeZoneListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeZoneDto>();

            // Within each employee, link rows are sorted by the joined zone's name rather than by
            // any column of the link itself.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeesZones et
                JOIN Zones t ON t.idZones = et.idZones
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployees, t.name ";

            return GenericRepository.QueryCustom<EmployeeZoneDto>(query, null).ToList();
        }

        public List<EmployeeTaskManagementDto> GetEmployeeTaskManagementListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeTaskManagementDto>();

            // Within each employee, links are sorted by the joined task name. Links to
            // soft-deleted tasks are dropped.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeesTaskManagement et
                JOIN TaskManagement t ON t.idTaskManagement = et.idTaskManagement
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployees, t.name ";

            return GenericRepository.QueryCustom<EmployeeTaskManagementDto>(query, null).ToList();
        }

        public List<EmployeeDocumentTypeDto> GetEmployeeDocumentTypeListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeDocumentTypeDto>();

            // DocumentsType is joined on its column id, not on a column named idDocumentsType.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeesDocumentsType et
                JOIN DocumentsType t ON t.id = et.idDocumentsType
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployees, t.name ";

            return GenericRepository.QueryCustom<EmployeeDocumentTypeDto>(query, null).ToList();
        }

        public List<EmployeeSalaryDto> GetEmployeeSalaryListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeSalaryDto>();

            // Within each employee, salary links are sorted by salary type name, and links to
            // soft-deleted types are dropped.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeesSalary et
                JOIN SalaryType t ON t.idSalaryType = et.idSalaryType
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployees, t.name ";

            return GenericRepository.QueryCustom<EmployeeSalaryDto>(query, null).ToList();
        }

        public List<DocumentDto> GetDocumentListDto(List<Guid> idEmployeesList, bool allDocuments, Guid idEmployee)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<DocumentDto>();

            // When allDocuments is false, the type filter comes from the single employee
            // idEmployee and is applied to every employee in idEmployeesList, not to each row's
            // own employee. Rows whose idDocumentsType equals Guid.Empty pass whether or not that
            // employee has any assigned types.
            var filterEmployeeDocuments = allDocuments ? string.Empty : 
                $"AND (et.idDocumentsType in (SELECT idDocumentsType FROM EmployeesDocumentsType WHERE deletedAt IS NULL AND idEmployees = '{idEmployee}') " +
                $"OR et.idDocumentsType = '{Guid.Empty}')";

            // The type filter sits between the IN list and ORDER BY and is empty when allDocuments
            // is true. Each employee's documents are sorted with the earliest expirationDate
            // first.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM Documents et
                WHERE et.deletedAt IS NULL 
                AND et.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                " + filterEmployeeDocuments + @"
                ORDER BY et.idEmployee, et.expirationDate ";

            return GenericRepository.QueryCustom<DocumentDto>(query, null).ToList();
        }

        public List<AptitudeExamEmployeeDto> GetAptitudeExamEmployeeListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<AptitudeExamEmployeeDto>();

            // The join drops exams whose AptitudeExams row is soft-deleted. Each employee's exams
            // are sorted by exameDate.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM AptitudeExamsEmployee et
                JOIN AptitudeExams t ON t.idAptitudeExams = et.idAptitudeExam
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployee, et.exameDate ";

            return GenericRepository.QueryCustom<AptitudeExamEmployeeDto>(query, null).ToList();
        }

        public List<EmployeeCareerFunctionDto> GetEmployeeCareerFunctionListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeCareerFunctionDto>();

            // Each employee's career functions are sorted by startDate, and links to soft-deleted
            // functions are dropped.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeeCareerFunction et
                JOIN CareerFunction t ON t.idCareerFunction = et.idCareerFunction
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployee, et.startDate ";

            return GenericRepository.QueryCustom<EmployeeCareerFunctionDto>(query, null).ToList();
        }

        public List<EmployeeOperationalSkillDto> GetEmployeeOperationalSkillListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeOperationalSkillDto>();

            // Each employee's operational skills are sorted by dateEnd ascending, and the join
            // drops those whose requirement is soft-deleted.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeeOperationalSkill et
                JOIN OperationalRequirements t ON t.idOperationalRequirements = et.idOperationalRequirements
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployees, et.dateEnd ";

            return GenericRepository.QueryCustom<EmployeeOperationalSkillDto>(query, null).ToList();
        }

        public List<EmployeeSkillDto> GetEmployeeSkillListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeSkillDto>();

            // Each employee's skills are sorted by dateEnd ascending, and links to soft-deleted
            // skills are dropped.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM EmployeeSkill et
                JOIN Skill t ON t.idSkill = et.idSkill
                WHERE et.deletedAt IS NULL AND t.deletedAt IS NULL 
                AND et.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployee, et.dateEnd ";

            return GenericRepository.QueryCustom<EmployeeSkillDto>(query, null).ToList();
        }

        public List<TrainingDto> GetTrainingListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<TrainingDto>();

            // Training rows hold the employee key themselves, so no join is needed. Each
            // employee's rows are sorted by dateTraining.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT et.*
                FROM Training et
                WHERE et.deletedAt IS NULL 
                AND et.idEmployee IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY et.idEmployee, et.dateTraining ";

            return GenericRepository.QueryCustom<TrainingDto>(query, null).ToList();
        }

        public List<RfidCardDto> GetRfidCardListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<RfidCardDto>();

            // Returns the card rows, not the links. They are sorted by card number only, so cards
            // of different employees are mixed. A card linked to two employees in the list appears
            // twice.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT r.*
                FROM EmployeesRfidCards er
                JOIN RfidCards r ON r.idRfidCards = er.idRfidCards
                WHERE er.deletedAt IS NULL AND r.deletedAt IS NULL 
                AND er.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY r.number ";

            return GenericRepository.QueryCustom<RfidCardDto>(query, null).ToList();
        }

        public List<EmployeeRfidCardDto> GetEmployeeRfidCardDtoByCard(string cardNumber)
        {
            // Single quotes are doubled before the number goes into the literal, so a number
            // written O'1 is compared as O'1. A null cardNumber becomes an empty literal, because
            // ?. gives null and string concatenation treats null as empty. The result is link
            // rows, not card rows.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM EmployeesRfidCards er
                JOIN RfidCards r ON r.idRfidCards = er.idRfidCards
                WHERE er.deletedAt IS NULL AND r.deletedAt IS NULL 
                AND r.number = '" + cardNumber?.Replace("'", "''") + @"'
                ORDER BY r.number ";

            return GenericRepository.QueryCustom<EmployeeRfidCardDto>(query, null).ToList();
        }

        public List<EmployeeQRCodeDto> GetEmployeeQRCodeListDto(List<Guid> idEmployeesList, bool randomGeneration)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<EmployeeQRCodeDto>();

            // true keeps only rows with neither an image nor a generation date; false keeps only
            // rows with an image.
            var filterQRCode = randomGeneration ? " AND er.imageBytes IS NULL AND er.generationDate IS NULL " : " AND er.imageBytes IS NOT NULL ";

            // Rows are sorted by createdAt only, not by employee, so QR codes of different
            // employees are mixed.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM EmployeesQRCode er
                WHERE er.deletedAt IS NULL 
                AND er.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                " + filterQRCode + @"
                ORDER BY er.createdAt ";

            return GenericRepository.QueryCustom<EmployeeQRCodeDto>(query, null).ToList();
        }

        public List<TagDto> GetTagListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<TagDto>();

            // Tags are sorted by number across all the listed employees, not per employee.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM Tag er
                WHERE er.deletedAt IS NULL 
                AND er.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY er.number ";

            return GenericRepository.QueryCustom<TagDto>(query, null).ToList();
        }

        public List<PlateDto> GetPlateListDto(List<Guid> idEmployeesList)
        {
            if (idEmployeesList == null || !idEmployeesList.Any()) return new List<PlateDto>();

            // Plates are sorted by plate text across all the listed employees, not grouped per
            // employee.
            var query = @"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM Plates er
                WHERE er.deletedAt IS NULL 
                AND er.idEmployees IN (" + SharedUtils.ListGuidToStringSql(idEmployeesList) + @")
                ORDER BY er.plate ";

            return GenericRepository.QueryCustom<PlateDto>(query, null).ToList();
        }

        /// <summary>
        /// This matches on idVisitors, so only plates owned by that visitor are returned, not
        /// employee plates.
        /// </summary>
        public List<PlateDto> GetPlateListDtoByVisitor(Guid idVisitors)
        {
            // Rows come back sorted by plate text.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM Plates er
                WHERE er.deletedAt IS NULL 
                AND er.idVisitors = '{idVisitors}'
                ORDER BY er.plate ";

            return GenericRepository.QueryCustom<PlateDto>(query, null).ToList();
        }

        public List<VisitorSportAccessZoneDto> GetVisitorSportAccessZoneListDtoByVisitor(Guid idVisitors)
        {
            // The visitor's access zones are sorted by startDate ascending.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM VisitorsSportAccessZones er
                WHERE er.deletedAt IS NULL 
                AND er.idVisitors = '{idVisitors}'
                ORDER BY er.startDate ";

            return GenericRepository.QueryCustom<VisitorSportAccessZoneDto>(query, null).ToList();
        }

        public List<VisitorCardRequisitionDto> GetVisitorCardRequisitionListDtoByVisitor(Guid idVisitors)
        {
            // returnDate IS NULL keeps only requisitions not yet returned. This table keys on
            // idVisitor, while the parameter is named idVisitors.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM VisitorCardRequisition er
                WHERE er.deletedAt IS NULL AND er.returnDate IS NULL 
                AND er.idVisitor = '{idVisitors}'
                ORDER BY er.requisitionDate ";

            return GenericRepository.QueryCustom<VisitorCardRequisitionDto>(query, null).ToList();
        }

        public List<GroupVisitorDto> GetGroupVisitorListDtoByVisitor(Guid idVisitors)
        {
            // The query has no ORDER BY, so the order of the visitor's group rows is not fixed.
            var query = $@"
                SET DATEFORMAT ymd;
                SELECT er.*
                FROM GroupsVisitors er
                WHERE er.deletedAt IS NULL 
                AND er.idVisitors = '{idVisitors}'";

            return GenericRepository.QueryCustom<GroupVisitorDto>(query, null).ToList();
        }
    }
}
