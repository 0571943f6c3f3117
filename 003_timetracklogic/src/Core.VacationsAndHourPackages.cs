/*
 * Records employee absences with their justification files, validates and saves vacation requests
 * (full day, morning or afternoon), and reads hour-package totals. For vacations,
 * CheckVacationsToAddOrEdit runs checks on the employee, the type, overlaps, the department limit
 * and the balance, then sets the approval flags. A single-day request or an edit goes to
 * ProcessSingleDayVacation once; a multi-day request is split into one new record per calendar
 * day. ProcessSingleDayVacation checks blocked and locked days, derives start and end times from
 * the day's schedule, saves the record and calls ProcessVacationsSuccess for alerts, approvals and
 * balance refresh. Every method reads and writes through the shared _logic object: database,
 * auxiliary tables, parameters and the current user's details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataLayer;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;
using time.track.utils.Enums;
using time.track.utils.Shared;
// ReSharper disable InconsistentNaming

namespace time.track.logic
{
    public partial class Core
    {
        #region DLL INTRADA

        /// <summary>
        /// Links the employee to the absence and stores justification files only after the database
        /// insert succeeds. Returns null when the insert fails. Returns the same DTO when it
        /// succeeds, even if storing the files later throws.
        /// </summary>
        public AbsenceDto AddAbsence(AbsenceDto absenceDto, string absenceJustificationPath = "")
        {
            if (_logic.Database.AddAbsenceDto(absenceDto))
            {
                _logic.DbMethods.AddEmployeesAbsences(absenceDto.IdEmployees.ToString(), absenceDto.IdAbsences.ToString());

                // An empty path means there are no attachments. Otherwise paths are separated by
                // ';' and paths that do not exist are skipped. For example "a.pdf;b.jpg" yields
                // two justification records named a.pdf and b.jpg.
                if (absenceJustificationPath != "")
                {
                    try
                    {
                        foreach (string file in absenceJustificationPath.Split(';'))
                        {
                            if (File.Exists(file))
                            {
                                // The file is opened and its bytes are loaded into a buffer sized
                                // to the file length, so the whole content is stored in the
                                // justification record.
                                var fs = new FileStream(file, FileMode.Open);
                                var bytes = new Byte[fs.Length];
                                fs.Read(bytes, 0, (int)fs.Length);
                                fs.Close();

                                var absencesJustificationDto = new AbsencesJustificationDto
                                {
                                    IdAbsences = absenceDto.IdAbsences,
                                    IdEmployees = absenceDto.IdEmployees,
                                    JustificationName = Path.GetFileName(file),
                                    JustificationBytes = bytes
                                };
                                _logic.Database.AddAbsencesJustificationDto(absencesJustificationDto);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so the absence stays saved.
                        // Files stored before the failure are kept.
                        var methodName = MethodBase.GetCurrentMethod()?.Name;
                        // The client id, when not empty, is prefixed with a space separator so log
                        // lines can be told apart per client.
                        var message = (_logic.ClientId != "" ? _logic.ClientId + " " : "") + "Error on " + methodName + ": " + ex.Message + " | StackTrace: " + ex.StackTrace;
                        Log.Error(message, ex);
                    }
                }

                // Reached whether or not every justification file was stored; file errors only
                // show up in the log.
                return absenceDto;
            }

            return null;
        }

        /// <summary>
        /// Loads the stored absence by id, overwrites its fields with the given values and
        /// delegates to the DTO overload. Returns null when no absence exists with that id.
        /// </summary>
        public AbsenceDto UpdateAbsence(Guid idAbsences, Guid idEmployees, Guid idReasons, DateTime date, DateTime startDate, DateTime endDate,
            TimeSpan ts, string comments = "", bool approved = true, bool setBySoftware = false, string justify = "", bool approvedBySuperior = true,
            string absenceJustificationPath = "")
        {
            var absenceDto = _logic.Database.GetAbsenceDto(idAbsences);
            if (absenceDto != null)
            {
                absenceDto.IdEmployees = idEmployees;
                absenceDto.DateOfProccess = date;
                absenceDto.StartDate = startDate;
                absenceDto.EndDate = endDate;
                absenceDto.Reason = idReasons;
                absenceDto.Comments = comments;
                absenceDto.Approved = approved;
                // Only the hour and minute components of the TimeSpan are kept. For example 7:30
                // stores Hours 7 and Minutes 30, and any whole-day part of the span is not carried
                // over.
                absenceDto.Hours = ts.Hours;
                absenceDto.Minutes = ts.Minutes;
                absenceDto.ApprovedBySuperior = approvedBySuperior;
                absenceDto.SetBySoftware = setBySoftware;
                absenceDto.Justify = justify;
                return UpdateAbsence(absenceDto, absenceJustificationPath);
            }

            return null;
        }

        /// <summary>
        /// Persists the DTO and then adds each listed justification file as a new record. Nothing
        /// here removes justifications stored earlier. Returns null for a null DTO or a failed
        /// update.
        /// </summary>
        public AbsenceDto UpdateAbsence(AbsenceDto absenceDto, string absenceJustificationPath = "")
        {
            if (absenceDto == null)
                return null;

            if (_logic.Database.UpdateAbsenceDto(absenceDto))
            {
                if (absenceJustificationPath != "")
                {
                    try
                    {
                        foreach (string file in absenceJustificationPath.Split(';'))
                        {
                            if (File.Exists(file))
                            {
                                var fs = new FileStream(file, FileMode.Open);
                                var bytes = new Byte[fs.Length];
                                fs.Read(bytes, 0, (int)fs.Length);
                                fs.Close();

                                var absencesJustificationDto = new AbsencesJustificationDto
                                {
                                    IdAbsences = absenceDto.IdAbsences,
                                    IdEmployees = absenceDto.IdEmployees,
                                    JustificationName = Path.GetFileName(file),
                                    JustificationBytes = bytes
                                };
                                _logic.Database.AddAbsencesJustificationDto(absencesJustificationDto);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        var methodName = MethodBase.GetCurrentMethod()?.Name;
                        var message = (_logic.ClientId != "" ? _logic.ClientId + " " : "") + "Error on " + methodName + ": " + ex.Message + " | StackTrace: " + ex.StackTrace;
                        Log.Error(message, ex);
                    }
                }
                return absenceDto;
            }
            return null;
        }

        /// <summary>
        /// Returns the first failed check as an unsuccessful result carrying an error type and a
        /// localized message with the employee number and name. The checks run in this order:
        /// employee exists, valid vacation type, edit limited to one day, no overlapping vacation,
        /// no non-system absence, department limit, at least one countable day, enough balance. On
        /// success, Data holds the saved vacation records.
        /// </summary>
        public ResultDto<List<VacationDto>> CheckVacationsToAddOrEdit(VacationDto vacationDto, Guid idEmployee, DateTime startDate, DateTime endDate, Guid idTypeVac, string observations, string portalUrl)
        {
            EmployeeDto employeeDto = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
            if (employeeDto == null)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.EmployeeNotFound,
                    ErrorMessage = Resx.EmployeeNotFound
                };
            }

            // Only the full-day, morning and afternoon vacation type ids are accepted.
            if (idTypeVac != Oids.idVacationsDay && idTypeVac != Oids.idVacationsMorning && idTypeVac != Oids.idVacationsAfternoon)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.Error,
                    ErrorMessage = Resx.Error
                };
            }

            // The range counts as multi-day only if its dates differ and it spans more than 24
            // hours. For example 1 Mar 09:00 to 2 Mar 18:00 is 33 hours, so it is multi-day. 1 Mar
            // 18:00 to 2 Mar 09:00 is 15 hours, so it is handled as a single day.
            bool isMultipleDayVacationEdit = startDate.Date < endDate.Date && (endDate - startDate).TotalHours > 24;

            // A missing or new DTO is rebuilt from the parameters. An existing DTO is kept as is
            // and its fields are overwritten later in ProcessSingleDayVacation. For an existing
            // record, a multi-day range is refused here.
            if (vacationDto == null || vacationDto.IsNew)
            {
                vacationDto = new VacationDto()
                {
                    IdEmployees = idEmployee,
                    DateOfProccess = startDate.Date,
                    StartDate = startDate,
                    EndDate = endDate,
                    TypeVacation = idTypeVac,
                    Observations = observations,
                    IsNew = true
                };
            }
            else if (isMultipleDayVacationEdit)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.CannotSelectMoreThanOneDayToEditVacation,
                    ErrorMessage = $"{Resx.YouAreTryingToEditYourVacationToIncludeMoreThanOneDay} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // The query window is widened by one day on each side so that vacations touching the
            // edges of the range are fetched. The record being edited is skipped by its id.
            List<VacationDto> vacations = _logic.Database.GetVacationListDto(new List<Guid>() { idEmployee }, startDate.Date.AddDays(-1), endDate.AddDays(1));
            foreach (var vacation in vacations)
            {
                if (vacationDto.IdVacations != vacation.IdVacations)
                {
                    // Three cases count as an overlap: another vacation starts inside the range,
                    // ends inside it, or covers it entirely. Bounds are inclusive, so a vacation
                    // ending exactly at startDate also blocks.
                    if ((vacation.StartDate >= startDate && vacation.StartDate <= endDate) || (vacation.EndDate >= startDate && vacation.EndDate <= endDate) || (vacation.StartDate < startDate && vacation.EndDate > endDate))
                    {
                        return new ResultDto<List<VacationDto>>()
                        {
                            Success = false,
                            ErrorType = ErrorType.ThereAreAlreadyHolidaysInThisTimePeriod,
                            ErrorMessage = $"{Resx.ThereAreAlreadyHolidaysInThisTimePeriodForTheEmployeeNumber} {employeeDto.Number} - {employeeDto.Name}"
                        };
                    }
                }
            }

            // Any absence in the range whose reason SharedUtils.IsSystemFault does not classify as
            // a system fault blocks the request. It is reported with the same error type as a
            // vacation overlap, but with the absence message.
            List<AbsenceWithReasonDto> absences = _logic.Database.GetAbsencesWithReasonListDto(new List<Guid>() { idEmployee }, startDate.Date, endDate);
            foreach (var absence in absences)
            {
                if (!SharedUtils.IsSystemFault(absence.Reason.IdReasons, true))
                {
                    return new ResultDto<List<VacationDto>>()
                    {
                        Success = false,
                        ErrorType = ErrorType.ThereAreAlreadyHolidaysInThisTimePeriod,
                        ErrorMessage = $"{Resx.AlreadyThereIsAnAbsenceInThisPeriodOfTimeForTheEmployeeNumber} {employeeDto.Number} - {employeeDto.Name}"
                    };
                }
            }

            // The department limit applies only when the parameter is greater than zero.
            if (_logic.Parameters.ParametersDto.LimitDepartmentVacations > 0)
            {
                var employeesOfSameDepartment = _logic.AuxiliarTables.Employees.Where(x => x.IdDepartment == employeeDto.IdDepartment).Select(x => x.IdEmployees).ToList();

                List<VacationDto> vacationsListDepartment = _logic.Database.GetVacationListDto(employeesOfSameDepartment, startDate, endDate, (int)ApprovedFilter.JustApproved);
                // Counts approved vacation records in the range across the department's employees,
                // including this one. When the count exceeds the limit, the request fails if any
                // record belongs to another employee. For example, with a limit of 2 and three
                // records of which one is a colleague's, the request is rejected.
                if (vacationsListDepartment != null && vacationsListDepartment.Count > _logic.Parameters.ParametersDto.LimitDepartmentVacations)
                {
                    foreach (var v in vacationsListDepartment)
                    {
                        if (v.IdEmployees != idEmployee)
                        {
                            return new ResultDto<List<VacationDto>>()
                            {
                                Success = false,
                                ErrorType = ErrorType.ThereAreAlreadyScheduledVacationDaysForAnotherEmployeeInTheSameDepartment,
                                ErrorMessage = $"{Resx.ThereAreAlreadyScheduledVacationDaysForAnotherEmployeeInTheSameDepartmentEmployeeNumber} {employeeDto.Number} - {employeeDto.Name}"
                            };
                        }
                    }
                }
            }

            // Schedules are fetched from one day before the start to the end of the day after the
            // end. The per-day lookups in both the count and the processing then find their
            // entries.
            var schedulesDictionary = GetSchedulesDictionary(idEmployee, startDate.AddDays(-1), SharedUtils.GetEndDay(endDate.AddDays(1)));
            // For a single day or an edit only the start date is counted. For example, a multi-day
            // full-day request from 1 to 5 Mar with three scheduled non-holiday days counts 3.
            double vacationDaysCount = CalculateNumbDaysVacations(idEmployee, startDate, isMultipleDayVacationEdit ? endDate : startDate, idTypeVac, schedulesDictionary);

            // A count of zero means no day in the range is countable: no schedule, or a holiday,
            // unless vacations without schedule are enabled.
            if (vacationDaysCount <= 0)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.HalfDayVacations,
                    ErrorMessage = $"{Resx.YouHaveToSelectAtLeastOneDay} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // The balance is read for the year of startDate only, including when the range ends in
            // the next year.
            VacationResumeDto vacationsResume = GetVacationResumeDto(idEmployee, startDate.Year);
            if (vacationsResume == null)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.Error,
                    ErrorMessage = $"{Resx.Error} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // Carried-over days add to the balance only when approved. For example, Total 22,
            // Older 3 approved and Used 20 give 5 available days, so a 6-day request fails.
            float older = vacationsResume.OlderApproved ? vacationsResume.Older : 0;
            double available = vacationsResume.Total + older - vacationsResume.Used;

            if (vacationDaysCount > available)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.ThereAreNotEnoughDaysAvailable,
                    ErrorMessage = $"{Resx.CannotSelectMoreDaysThanTheDaysYouHaveAvailable} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // The list of blocked periods is loaded once and shared by every per-day call.
            var employeesNotAllowVacations = _logic.Database.GetEmployeeNotAllowVacationListDto(new List<Guid>() { idEmployee });

            // A user with admin approval always gets approved records. For other users
            // CheckApprovedOrNot decides, based on automatic approval and whether the record is
            // new.
            bool approved = true;
            if (!_logic.EmployeeDetails.User.AdminApprovalBool)
            {
                approved = _logic.Core.CheckApprovedOrNot("vacations", vacationDto.IdVacations, _logic.EmployeeDetails.Employee.IdEmployees, idEmployee, _logic.EmployeeDetails.User.AutomaticApproval, vacationDto.IsNew, true);
            }

            bool approvedBySuperior = true;
            // When superior approval is required, it is granted only if the current user has admin
            // approval. Otherwise it defaults to true.
            if (_logic.Parameters.ParametersDto.NeedApprovedBySuperior)
            {
                approvedBySuperior = _logic.EmployeeDetails.User.AdminApprovalBool;
            }

            if (isMultipleDayVacationEdit)
            {
                // The range is normalized to whole days so the loop visits every calendar day from
                // the first date to the last.
                startDate = startDate.Date;
                endDate = SharedUtils.GetEndDay(endDate);

                var vacationsCreatedOrUpdated = new List<VacationDto>();
                var errors = new List<string>();

                for (DateTime currentSingleDay = startDate; currentSingleDay <= endDate; currentSingleDay = currentSingleDay.AddDays(1))
                {
                    // Each day becomes a new record starting and ending at midnight.
                    // ProcessSingleDayVacation replaces these times with schedule-derived ones.
                    var vacationForCurrentSingleDay = new VacationDto()
                    {
                        IdEmployees = idEmployee,
                        DateOfProccess = currentSingleDay.Date,
                        StartDate = currentSingleDay,
                        EndDate = currentSingleDay,
                        TypeVacation = idTypeVac,
                        Observations = observations,
                        IsNew = true
                    };

                    var resultSingleVacation = ProcessSingleDayVacation(
                        vacationForCurrentSingleDay,
                        idEmployee,
                        currentSingleDay,
                        currentSingleDay,
                        idTypeVac,
                        observations,
                        portalUrl,
                        employeeDto,
                        approved,
                        approvedBySuperior,
                        schedulesDictionary,
                        employeesNotAllowVacations,
                        vacationsResume
                    );

                    // A failing day does not stop the loop. Its message is collected, and days
                    // saved before or after it stay saved.
                    if (!resultSingleVacation.Success)
                    {
                        if (!string.IsNullOrEmpty(resultSingleVacation.ErrorMessage))
                        {
                            errors.Add(resultSingleVacation.ErrorMessage);
                        }
                    }
                    else if (resultSingleVacation.Data != null && resultSingleVacation.Data.Count > 0)
                    {
                        vacationsCreatedOrUpdated.AddRange(resultSingleVacation.Data);
                    }
                }

                // Any collected error turns the whole result into a failure. The messages are
                // joined one per line.
                if (errors.Count > 0)
                {
                    string combinedErrorMessage = string.Join(Environment.NewLine, errors);
                    return new ResultDto<List<VacationDto>>()
                    {
                        Success = false,
                        ErrorType = ErrorType.Error,
                        ErrorMessage = combinedErrorMessage
                    };
                }
                else if (vacationsCreatedOrUpdated.Count > 0)
                {
                    // The balance is refreshed for the start year after all days are processed, in
                    // addition to the per-day refresh done in ProcessVacationsSuccess.
                    _logic.Core.RefreshVacationsResume(idEmployee, startDate.Year);
                    return new ResultDto<List<VacationDto>>()
                    {
                        Success = true,
                        Data = vacationsCreatedOrUpdated
                    };
                }
            }
            else
            {
                // A single day or an edit keeps the caller's start and end. The times are replaced
                // only if the day turns out to be workable.
                return ProcessSingleDayVacation(vacationDto, idEmployee, startDate, endDate, idTypeVac, observations, portalUrl, employeeDto, approved, approvedBySuperior, schedulesDictionary, employeesNotAllowVacations, vacationsResume);
            }
            // Reached only when the multi-day loop produced neither errors nor saved records, for
            // example when every day was skipped as non-working.
            return new ResultDto<List<VacationDto>>()
            {
                Success = false,
                ErrorType = ErrorType.Error,
                ErrorMessage = Resx.Error
            };
        }

        /// <summary>
        /// Applies the per-day rules to one vacation record and saves it. If the day has no
        /// schedule or is a holiday, and vacations without schedule are disabled, nothing is saved
        /// and a successful result with no Data is returned. Callers must treat that as a skipped
        /// day.
        /// </summary>
        private ResultDto<List<VacationDto>> ProcessSingleDayVacation(
            VacationDto vacationDto,
            Guid idEmployee,
            DateTime vacationStart,
            DateTime vacationEnd,
            Guid idTypeVac,
            string observations,
            string portalUrl,
            EmployeeDto employeeDto,
            bool approved,
            bool approvedBySuperior,
            Dictionary<DateTime, ScheduleDto> schedulesDictionary,
            List<EmployeeNotAllowVacationDto> employeesNotAllowVacations,
            VacationResumeDto vacationResume
        )
        {
            DateTime dayOfProccess = vacationStart.Date;
            // Schedules are keyed by the date at midnight. A day without an entry is treated as
            // having no schedule.
            ScheduleDto schedule = schedulesDictionary.ContainsKey(dayOfProccess) ? schedulesDictionary[dayOfProccess] : null;

            // Fails when any blocked period covers the day, bounds inclusive. A null list means no
            // blocked periods.
            var vacationsNotAllow = employeesNotAllowVacations?.FirstOrDefault(x => x.StartDate <= dayOfProccess && x.EndDate >= dayOfProccess);
            if (vacationsNotAllow != null)
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.VactionsDaysNotAllowed,
                    ErrorMessage = $"{Resx.VactionsDaysNotAllowed} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // A locked (validated) day cannot receive a vacation.
            if (CheckIfDayIsLocked(null, idEmployee, dayOfProccess))
            {
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.ValidatedDayItIsNotPossibleToMakeChanges,
                    ErrorMessage = $"{Resx.ValidatedDayItIsNotPossibleToMakeChanges} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // The day is processed if vacations without schedule are allowed, or if the employee
            // has a schedule that day and it is not a holiday.
            if (_logic.Parameters.ParametersDto.VacationsWithoutSchedule || (schedule != null && schedule.EmployeeHasSchedule && !_logic.Core.VerifyHolidays(dayOfProccess, idEmployee)))
            {
                if (idTypeVac == Oids.idVacationsDay)
                {
                    // A full day counts as 1. A regular schedule supplies entry and exit times. An
                    // exempt schedule or no schedule covers midnight to the end of the day.
                    vacationDto.NumberDays = 1;

                    if (schedule != null && schedule.EmployeeHasSchedule && !schedule.Isento)
                    {
                        vacationStart = schedule.EntryHourDate;
                        vacationEnd = schedule.ExitHourDate;
                    }
                    else
                    {
                        vacationStart = vacationStart.Date;
                        vacationEnd = SharedUtils.GetEndDay(vacationStart);
                    }
                }
                else
                {
                    // Morning and afternoon each count as half a day.
                    vacationDto.NumberDays = 0.5f;

                    if (schedule != null && schedule.EmployeeHasSchedule)
                    {
                        if (schedule.Isento)
                        {
                            // For an exempt schedule, the midpoint of the day window is used and
                            // half the minimum work hours are placed on either side of it. For
                            // example, StartOfDay 00:00 and EndOfDay 23:59 give a midpoint of
                            // 12:00. With MinWorkHours of 8h, the morning is 08:00 to 12:00 and
                            // the afternoon is 12:00 to 16:00.
                            DateTime endOfDay = schedule.EndOfDay.AddMinutes(1);
                            DateTime middleOfDay = schedule.StartOfDay.AddTicks((endOfDay - schedule.StartOfDay).Ticks / 2);
                            TimeSpan halfWorkTime = new TimeSpan(schedule.MinWorkHours.Ticks / 2);

                            if (idTypeVac == Oids.idVacationsMorning)
                            {
                                vacationStart = middleOfDay - halfWorkTime;
                                vacationEnd = middleOfDay;
                            }
                            else if (idTypeVac == Oids.idVacationsAfternoon)
                            {
                                vacationStart = middleOfDay;
                                vacationEnd = middleOfDay + halfWorkTime;
                            }
                        }
                        else if (idTypeVac == Oids.idVacationsMorning)
                        {
                            // The morning runs forward from the entry hour for half the minimum
                            // work hours. For example, entry 09:00 with 8h gives 09:00 to 13:00.
                            vacationStart = schedule.EntryHourDate;
                            vacationEnd = vacationStart.Add(new TimeSpan(schedule.MinWorkHours.Ticks / 2));
                        }
                        else if (idTypeVac == Oids.idVacationsAfternoon)
                        {
                            // The afternoon runs back from the exit hour for half the minimum work
                            // hours. For example, exit 18:00 with 8h gives 14:00 to 18:00.
                            vacationEnd = schedule.ExitHourDate;
                            vacationStart = vacationEnd.Add(-new TimeSpan(schedule.MinWorkHours.Ticks / 2));
                        }
                    }
                    else if (idTypeVac == Oids.idVacationsMorning)
                    {
                        // Without a schedule, the half days use fixed four-hour windows: 09:00 to
                        // 13:00 and 14:00 to 18:00.
                        vacationStart = vacationStart.Date.AddHours(9);
                        vacationEnd = vacationStart.AddHours(4);
                    }
                    else if (idTypeVac == Oids.idVacationsAfternoon)
                    {
                        vacationStart = vacationStart.Date.AddHours(14);
                        vacationEnd = vacationStart.AddHours(4);
                    }
                }

                // All fields are overwritten, so an edit replaces the stored dates, type,
                // observations and approval flags with the new values.
                bool success;
                vacationDto.IdEmployees = idEmployee;
                vacationDto.DateOfProccess = dayOfProccess;
                vacationDto.StartDate = vacationStart;
                vacationDto.EndDate = vacationEnd;
                vacationDto.TypeVacation = idTypeVac;
                vacationDto.Observations = observations;
                vacationDto.Approved = approved;
                vacationDto.ApprovedBySuperior = approvedBySuperior;

                // The IsNew flag chooses between insert and update.
                if (vacationDto.IsNew)
                {
                    success = _logic.Database.AddVacationDto(vacationDto);
                }
                else
                {
                    success = _logic.Database.UpdateVacationDto(vacationDto);
                }

                if (success)
                {
                    // The follow-up steps receive the day formatted as a single date string for
                    // the alert text.
                    ProcessVacationsSuccess(idEmployee, vacationDto.IdVacations, approved, dayOfProccess, SharedUtils.DateTimeToString(dayOfProccess, "yyyy-MM-dd HH:mm:ss"), portalUrl);
    
                    return new ResultDto<List<VacationDto>>()
                    {
                        Success = true,
                        Data = new List<VacationDto> { vacationDto }
                    };
                }

                // A failed insert or update is reported with the employee number and name. Nothing
                // further is run.
                return new ResultDto<List<VacationDto>>()
                {
                    Success = false,
                    ErrorType = ErrorType.Error,
                    ErrorMessage = $"{Resx.Error} {employeeDto.Number} - {employeeDto.Name}"
                };
            }

            // A skipped day: success with no Data, so the caller adds nothing for it.
            return new ResultDto<List<VacationDto>>()
            {
                Success = true
            };
        }

        /// <summary>
        /// Returns the requested days as a count with 0.5 steps. When vacations without schedule
        /// are enabled, every calendar day counts. For example, a half-day type from 1 to 5 Mar
        /// gives 5 × 0.5 = 2.5. Otherwise, only days with a schedule entry, where the employee has
        /// a schedule and which are not holidays, add 1 or 0.5.
        /// </summary>
        private double CalculateNumbDaysVacations(Guid idEmployee, DateTime startDate, DateTime endDate, Guid idTypeVac, Dictionary<DateTime, ScheduleDto> schedulesDictionary)
        {
            if (_logic.Parameters.ParametersDto.VacationsWithoutSchedule)
            {
                return ((endDate.Date - startDate.Date).TotalDays + 1) * (idTypeVac == Oids.idVacationsDay ? 1 : 0.5);
            }

            var numberOfVacationDays = 0.0;
            for (DateTime dateToProcess = startDate.Date; dateToProcess <= endDate.Date; dateToProcess = dateToProcess.AddDays(1))
            {
                if (schedulesDictionary.ContainsKey(dateToProcess) && schedulesDictionary[dateToProcess].EmployeeHasSchedule && !_logic.Core.VerifyHolidays(dateToProcess, idEmployee))
                {
                    if (idTypeVac == Oids.idVacationsDay)
                    {
                        numberOfVacationDays += 1;
                    }
                    else
                    {
                        numberOfVacationDays += 0.5;
                    }
                }
            }

            return numberOfVacationDays;
        }

        /// <summary>
        /// Runs after a vacation record is saved. Unapproved records trigger two alerts, linking to
        /// the vacations page for that employee and date. Then the approval and tracking requests
        /// are recorded, the yearly balance is refreshed and, when the parameter is set, the day's
        /// data is recalculated.
        /// </summary>
        private void ProcessVacationsSuccess(Guid idEmployee, Guid idVacations, bool approved, DateTime dayOfProccess, string listOfDates, string portalUrl)
        {
            if (!approved)
            {
                NeedToSendAlert(idEmployee, Oids.idAlertsTypeEmployeesVacationsFaults, dayOfProccess, "", "", "", "", "", idVacations, "", "AbsencesVacations/Vacations.aspx?idEmployee=" + idEmployee + "&date=" + dayOfProccess.ToString("yyyy-MM-dd"), listOfDates, portalUrl, Resx.Vacations);
                NeedToSendAlert(idEmployee, Oids.idAlertsTypeMarkVacations, dayOfProccess, "", "", "", "", "", idVacations, "", "AbsencesVacations/Vacations.aspx?idEmployee=" + idEmployee + "&date=" + dayOfProccess.ToString("yyyy-MM-dd"), listOfDates, portalUrl, Resx.Vacations);
            }

            AddOrUpdateApprovals("vacations", idVacations, _logic.EmployeeDetails.Employee.IdEmployees, idEmployee, approved, true);

            CheckTrackingRequests(idVacations, "vacations", idEmployee, approved, false, _logic.EmployeeDetails.Employee.IdEmployees);

            _logic.Core.RefreshVacationsResume(idEmployee, dayOfProccess.Year);

            if (_logic.Parameters.ParametersDto.AutomaticRecalcData)
            {
                RecalcData(idEmployee, dayOfProccess, false);
            }
        }

        /// <summary>
        /// Prefers the stored yearly balance and computes one with CalcVacationsResume only when
        /// none is stored.
        /// </summary>
        public VacationResumeDto GetVacationResumeDto(Guid idEmployee, int year)
        {
            var vacationResumeDto = _logic.Database.GetVacationResumeDtoByEmployeeAndYear(idEmployee, year);

            if (vacationResumeDto == null)
            {
                vacationResumeDto = CalcVacationsResume(idEmployee, year);
            }

            return vacationResumeDto;
        }
        #endregion

        /// <summary>
        /// Returns a fixed entry with code "0" first, followed by the configured task managements
        /// when there are any.
        /// </summary>
        public List<TaskManagementDto> GetTaskManagementsWithTime()
        {
            var taskManagements = new List<TaskManagementDto>
            {
                new TaskManagementDto { Code = "0", Name = "Assiduidade" }
            };

            if (_logic.AuxiliarTables.TaskManagements != null && _logic.AuxiliarTables.TaskManagements.Count > 0)
            {
                taskManagements.AddRange(_logic.AuxiliarTables.TaskManagements);
            }

            return taskManagements;

        }

        /// <summary>
        /// Loads the employee's hour-package summaries for the month containing date and passes
        /// them, with the employee's monthly and quarterly limits, to GetTotalHourPackage. The
        /// window runs from the first day at 00:00:00 to the last second of the month; for a date
        /// in February that is 1 Feb to the final second of February.
        /// </summary>
        public int GetTotalPackageHours(Guid idEmployee, DateTime date)
        {
            EmployeeDto employee = _logic.Database.GetEmployeeDto(idEmployee);
            EmployeeParameterSettings employeeParameterSettings = GetEmployeeParametersDto(employee);

            var start = new DateTime(date.Year, date.Month, 1);
            var end = start.AddMonths(1).AddSeconds(-1);

            List<HourPackageResumeDto> hourPackageResumeListDto = _logic.Database.GetHourPackageResumeListDto(
                new List<Guid>() { employee.IdEmployees },
                start.Date,
                end);

            return GetTotalHourPackage(employee, date, hourPackageResumeListDto, employeeParameterSettings.HourPackageMaxMonthMinutes, employeeParameterSettings.HourPackageMaxMonthPass, employeeParameterSettings.HourPackageMaxQuarterPass, employeeParameterSettings.HourPackageMaxMonthMinutesNegative);

        }

        /// <summary>
        /// Gathers the inputs for the overload that does the work: the schedule for the date, the
        /// first work summary of that calendar day (null if none) and the approved absences within
        /// the schedule's day window, counting all absence kinds. The schedule is used directly, so
        /// GetScheduleFromDate must return one.
        /// </summary>
        public bool ResumePackageHours(Guid idEmployee, DateTime date)
        {
            var employee = _logic.Database.GetEmployeeDto(idEmployee);
            var employeeParametersSettings = GetEmployeeParametersDto(employee);
            List<Guid> employees = new List<Guid>() { idEmployee };
            var schedule = GetScheduleFromDate(idEmployee, date);
            WorkResumeDto workresume = _logic.Database.GetWorkResumeListDto(employees, date.Date, date.Date.AddDays(1).AddSeconds(-1)).FirstOrDefault();
            var absences = _logic.Database.GetAbsencesWithReasonListDto(employees, schedule.StartOfDay, schedule.EndOfDay, null, (int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustApproved);

            return ResumePackageHours(date, employee, schedule, workresume, employeeParametersSettings, absences);
        }
    }
}
