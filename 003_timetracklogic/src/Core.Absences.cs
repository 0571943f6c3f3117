using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;
using time.track.utils.Enums;

namespace time.track.logic;

public partial class Core
{
    /// <summary>
    /// Validates if the absence can be added or edited for the specified employee and dates
    /// </summary>
    /// <param name="absenceDto">The absence dto to edit or null to create new</param>
    /// <param name="idEmployee">The employee identifier</param>
    /// <param name="startDate">The start date of the absence</param>
    /// <param name="endDate">The end date of the absence</param>
    /// <param name="idReason">The absence reason identifier</param>
    /// <param name="comments">Optional comments for the absence</param>
    /// <param name="consecutiveDays">Whether to handle as consecutive days</param>
    /// <returns>Result indicating if the absence can be added with detailed error message if not</returns>
    public ResultDto<List<AbsenceDto>> CheckAbsencesToAddOrEdit(AbsenceDto absenceDto, Guid idEmployee, DateTime startDate, DateTime endDate, Guid idReason, string comments, bool consecutiveDays, string absenceJustificationPath, string portalUrl)
    {
        #region initial validations

        // get absence reason and validate it exists
        ReasonDto reasonDto = _logic.AuxiliarTables.Reasons.FirstOrDefault(x => x.IdReasons == idReason);
        if (reasonDto == null)
        {
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.ReasonForAbsenceNotFound,
                ErrorMessage = Resx.ReasonForAbsenceNotFound
            };
        }

        // get employee and validate it exists
        EmployeeDto employeeDto = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
        if (employeeDto == null)
        {
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.EmployeeNotFound,
                ErrorMessage = Resx.EmployeeNotFound
            };
        }

        // validate dates
        bool needToSplitInMultipleAbsences = startDate.Date < endDate.Date && (endDate - startDate).TotalHours > 24;
        if (absenceDto == null || absenceDto.IsNew)
        {
            absenceDto = new AbsenceDto
            {
                IdEmployees = idEmployee,
                DateOfProccess = startDate.Date,
                StartDate = startDate,
                EndDate = endDate,
                Reason = idReason,
                Comments = comments,
                IsNew = true
            };
        }
        else if (needToSplitInMultipleAbsences)
        {
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.CannotSelectMoreThanOneDayToEditAbsence,
                ErrorMessage = $"{Resx.YouAreTryingToEditAnAbsenceToMoreThanOneDay} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        // search absences in the selected days to check if any overlaps
        
        List<AbsenceWithReasonDto> absencesInPeriod = _logic.Database.GetAbsencesWithReasonListDto([idEmployee], startDate.Date.AddDays(-1), endDate.AddDays(1), null);

        bool hasOverlappingAbsence = false;
        foreach (AbsenceWithReasonDto absence in absencesInPeriod)
        {
            // skip system faults absences
            if (SharedUtils.IsSystemFault(absence.Reason.IdReasons))
            {
                continue;
            }
            // skip if is the same absence
            if (absenceDto.IdAbsences == absence.IdAbsences)
            {
                continue;
            }
            hasOverlappingAbsence = (absence.StartDate >= startDate && absence.StartDate <= endDate) || (absence.EndDate >= startDate && absence.EndDate <= endDate) || (absence.StartDate < startDate && absence.EndDate > endDate);

            if (hasOverlappingAbsence)
            {
                break;
            }
        }

        if (hasOverlappingAbsence)
        {
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.ThereAlreadyAreAbsencesInSelectedPeriodOfTime,
                ErrorMessage = $"{Resx.AlreadyThereIsAnAbsenceInThisPeriodOfTimeForTheEmployeeNumber} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        // Check for vacation conflicts
        List<VacationDto> allVacations = _logic.Database.GetVacationListDto([idEmployee], startDate, endDate);
        if (!reasonDto.DeleteVacationDay)
        {
            if (allVacations != null && allVacations.Count > 0)
            {
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = false,
                    ErrorType = ErrorType.ExistHolidaysInSelectedPeriod,
                    ErrorMessage = $"{Resx.ThereAreAlreadyHolidaysInThisTimePeriodForTheEmployeeNumber} {employeeDto.Number} - {employeeDto.Name}"
                };
            }
        }

        // when the reason changes, remove the contingent of the previous reason
        bool reasonChanged = false;
        if (!absenceDto.IsNew && absenceDto.Reason != idReason)
        {
            reasonChanged = true;
            _logic.Core.DeleteEmployeeContingent(absenceDto.Reason.ToString(), idEmployee.ToString(), startDate, endDate, consecutiveDays);
        }

        // check contingent limits
        string warnings = _logic.Core.CheckReasonsContingent(idEmployee.ToString(), employeeDto.Number.ToString(), idReason.ToString(), startDate, endDate, consecutiveDays, absenceDto.IsNew, reasonChanged, absenceDto.IdAbsences.ToString());

        if (warnings != "")
        {
            if (reasonChanged) RecalcEmployeeContingentValues(idEmployee, absenceDto.DateOfProccess, absenceDto.Reason);
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.ReasonContingentLimitExceeded,
                ErrorMessage = warnings
            };
        }

        // remove previous approvals when editing
        if (!absenceDto.IsNew && _logic.EmployeeDetails.Employee.IdEmployees == idEmployee)
        {
            _logic.Database.DeleteApprovalDtoByIdGeneral(absenceDto.IdAbsences);
        }

        #endregion

        #region  get approvals

        bool approved = true;
        if (!_logic.EmployeeDetails.User.AdminApprovalBool)
        {
            approved = _logic.Core.CheckApprovedOrNot("absences", absenceDto.IdAbsences, _logic.EmployeeDetails.Employee.IdEmployees, idEmployee, _logic.EmployeeDetails.User.AutomaticApproval, absenceDto.IsNew, true, idReason);
        }

        bool approvedBySuperior = true;
        if (_logic.Parameters.ParametersDto.NeedApprovedBySuperior)
        {
            approvedBySuperior = _logic.EmployeeDetails.User.AdminApprovalBool;
        }

        #endregion

        #region  patch comments
        if (string.IsNullOrWhiteSpace(comments))
        {
            comments = absenceDto.IsNew ? "Criada em " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " por " + employeeDto.Name : "Editada em " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " por " + employeeDto.Name;
        }
        #endregion    

        // validate absence duration from reason
        Core.DurationValidationResult durationValidation = ValidateAbsenceDuration(reasonDto, startDate, endDate, employeeDto);
        if (durationValidation != null)
        {
            if (reasonChanged) RecalcEmployeeContingentValues(idEmployee, absenceDto.DateOfProccess, absenceDto.Reason);
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = durationValidation.ErrorType,
                ErrorMessage = durationValidation.ErrorMessage
            };
        }

        // optimization
        Dictionary<DateTime, ScheduleDto> schedulesDictionary = this.GetSchedulesDictionary(idEmployee, startDate.AddDays(-2), SharedUtils.GetEndDay(endDate.AddDays(1)));
        List<WorkResumeAggregateDto> workResumeList = this._logic.Database.GetWorkResumeAggregate([idEmployee], startDate.AddDays(-1), endDate.AddDays(1), false, false,false, false, false, false, false);



        // handle >= 1 day absence
        if (needToSplitInMultipleAbsences)
        {
            startDate = startDate.Date;
            endDate = SharedUtils.GetEndDay(endDate);

            List<AbsenceDto> toReturn = [];
            List<string> warningsDay = [];
            ResultDto<List<AbsenceDto>> noScheduleDay = null;

            for (DateTime currentDay = startDate; currentDay <= endDate; currentDay = currentDay.AddDays(1))
            {
                // create an absence for each day 
                AbsenceDto currentAbsenceDto = new()
                {
                    IdEmployees = idEmployee,
                    DateOfProccess = currentDay.Date,
                    StartDate = currentDay,
                    EndDate = currentDay,
                    Reason = idReason,
                    Comments = comments,
                    IsNew = true
                };

                // the part is the schedule day of the date
                ScheduleDto currentSchedule = schedulesDictionary[currentDay];
                ResultDto<List<AbsenceDto>> res = ProcessSingleDayAbsence(currentAbsenceDto, idEmployee, currentSchedule.StartOfDay, currentSchedule.EndOfDay, idReason, comments, consecutiveDays, absenceJustificationPath, portalUrl, reasonDto, employeeDto, approved, approvedBySuperior, allVacations, schedulesDictionary, workResumeList, startDate, endDate);


                // a day without a schedule (a weekend, a holiday) is left out of the period
                if (!res.Success && res.ErrorType == ErrorType.TheEmployeeHasNoDefinedWorkSchedule)
                {
                    noScheduleDay = res;
                }
                else if (!res.Success)
                {
                    if (!string.IsNullOrEmpty(res.ErrorMessage))
                    {
                        warningsDay.Add(res.ErrorMessage);
                    }
                }
                else
                {
                    if (res.Data != null && res.Data.Count > 0) toReturn.AddRange(res.Data);
                }
            }
            if (warningsDay.Count > 0)
            {
                string warningsTextDay = string.Join(Environment.NewLine, warningsDay);
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = false,
                    ErrorType = ErrorType.Error,
                    ErrorMessage = warningsTextDay
                };
            }
            if (toReturn.Count > 0)
            {
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = true,
                    Data = toReturn
                };
            }
            if (noScheduleDay != null)
            {
                return noScheduleDay;
            }
        }
        else
        {
            ResultDto<List<AbsenceDto>> result = ProcessSingleDayAbsence(absenceDto, idEmployee, startDate, endDate, idReason, comments, consecutiveDays, absenceJustificationPath, portalUrl, reasonDto, employeeDto, approved, approvedBySuperior, allVacations, schedulesDictionary, workResumeList, startDate, endDate);
            if (!result.Success && reasonChanged) RecalcEmployeeContingentValues(idEmployee, absenceDto.DateOfProccess, absenceDto.Reason);
            return result;
        }

        return new ResultDto<List<AbsenceDto>>
        {
            Success = false,
            ErrorType = ErrorType.Error,
            ErrorMessage = Resx.Error
        };
    }

    /// <summary>
    /// Processes a single day absence by applying business rules and creating or updating the absence
    /// </summary>
    /// <param name="absenceDto">The absence to process or null to create new</param>
    /// <param name="idEmployee">The employee identifier</param>
    /// <param name="absenceStart">The start date and time for the absence</param>
    /// <param name="absenceEnd">The end date and time for the absence</param>
    /// <param name="idReason">The absence reason identifier</param>
    /// <param name="comments">Optional comments for the absence</param>
    /// <param name="consecutiveDays">Whether to handle as consecutive days</param>
    /// <param name="absenceJustificationPath">Path for justification files if required</param>
    /// <param name="portalUrl">Portal URL for notifications if needed</param>
    /// <param name="reasonDto">The absence reason dto</param>
    /// <param name="employeeDto">The employee dto</param>
    /// <returns>Result containing the processed absence or error information</returns>
    private ResultDto<List<AbsenceDto>> ProcessSingleDayAbsence(AbsenceDto absenceDto, Guid idEmployee, DateTime absenceStart, DateTime absenceEnd, Guid idReason, string comments, bool consecutiveDays, string absenceJustificationPath, string portalUrl, ReasonDto reasonDto, EmployeeDto employeeDto, bool approved, bool approvedBySuperior, List<VacationDto> allVacations, Dictionary<DateTime, ScheduleDto> schedulesDictionary, List<WorkResumeAggregateDto> workResumeList, DateTime originalStartDate, DateTime originalEndDate)
    {
        #region check validations

        // get target day schedule
        ScheduleDto scheduleDto = schedulesDictionary.Values.FirstOrDefault(x => absenceStart >= x.StartOfDay && absenceStart <= x.EndOfDay);

        DateTime dayOfProccess = scheduleDto?.Date ?? absenceStart.Date;

        // patch stringDatesProccessed
        string stringDatesProccessed = SharedUtils.DateTimeToStringOnlyDate(dayOfProccess);

        // check day lock
        WorkResumeAggregateDto workResumeAggregate = workResumeList.FirstOrDefault(x => x.WorkResume.Date == dayOfProccess);
        if (workResumeAggregate != null && workResumeAggregate.WorkResume != null && CheckIfDayIsLocked(workResumeAggregate.WorkResume, idEmployee, dayOfProccess))
        {
            return new ResultDto<List<AbsenceDto>>
            {
                Success = false,
                ErrorType = ErrorType.ValidatedDayItIsNotPossibleToMakeChanges,
                ErrorMessage = $"{Resx.ValidatedDayItIsNotPossibleToMakeChanges} {employeeDto.Number} - {employeeDto.Name}"
            };
        }


        // check if target date is a holiday and if the reason has the flag to be applied on holidays
        bool isHoliday = VerifyHolidays(scheduleDto?.Date ?? absenceStart, idEmployee);
        if (!consecutiveDays)
        {
            // check if employee has schedule
            if (scheduleDto == null || !scheduleDto.EmployeeHasSchedule || (scheduleDto.EmployeeHasSchedule && isHoliday && !reasonDto.AddAbsencesOnHolidaysIfHaveSchedule))
            {
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = false,
                    ErrorType = ErrorType.TheEmployeeHasNoDefinedWorkSchedule,
                    ErrorMessage = $"{Resx.TheEmployeeHasNoDefinedWorkSchedule} {employeeDto.Number} - {employeeDto.Name}"
                };
            }
        }
        #endregion

        if (scheduleDto != null && scheduleDto.EmployeeHasSchedule)
        {
            // CHECK IF REASON DELETE VACATION DAY
            CheckIfReasonDeleteVacationDay(reasonDto.DeleteVacationDay, dayOfProccess, idEmployee, allVacations);

            TimeSpan totalBreakTime = new(scheduleDto.BreaksList.Where(x => !x.ProccessTimeAndMovs).Sum(x => x.TsDuration.Ticks));

            //CHECK IF ABSENCE IS WITHIN SCHEDULE HOURS and the fixed periods; a reason that separates them: separa em 2 ausencias
            if (AdjustAbsenceToSchedule(scheduleDto, reasonDto, ref absenceStart, ref absenceEnd))
            {
                List<AbsenceDto> toReturn = [];

                // an edited absence is replaced by the parts
                if (!absenceDto.IsNew) _logic.Database.DeleteAbsenceDto(absenceDto.IdAbsences);

                // first fixed period
                AbsenceDto firstAbsence = ProcessFixedPeriodAbsence(idEmployee, idReason, dayOfProccess, absenceStart, absenceEnd, scheduleDto.FixedStart1Date, scheduleDto.FixedStop1Date, comments, approved, approvedBySuperior, absenceJustificationPath, originalStartDate, originalEndDate, stringDatesProccessed, portalUrl, reasonDto.Name);
                if (firstAbsence != null)
                {
                    toReturn.Add(firstAbsence);
                }
                // second fixed period
                AbsenceDto secondAbsence = ProcessFixedPeriodAbsence(idEmployee, idReason, dayOfProccess, absenceStart, absenceEnd, scheduleDto.FixedStart2Date, scheduleDto.FixedStop2Date, comments, approved, approvedBySuperior, absenceJustificationPath, originalStartDate, originalEndDate, stringDatesProccessed, portalUrl, reasonDto.Name);
                if (secondAbsence != null)
                {
                    toReturn.Add(secondAbsence);
                }

                return new ResultDto<List<AbsenceDto>>
                {
                    Success = true,
                    Data = toReturn
                };
            }

            // Calculate final absence time
            TimeSpan absenceTime = this.CalculateAbsenceTime(scheduleDto, dayOfProccess, absenceStart, absenceEnd, totalBreakTime);

            // CHECK CONTINGENT LIMIT IF REASON DISCOUNTS FROM VACATIONS
            if (reasonDto.DiscountFromVacations == 1)
            {
                VacationResumeDto vacationResume = GetVacationResumeDto(idEmployee, dayOfProccess.Year);

                if (vacationResume is not null)
                {
                    float olderDays = vacationResume.OlderApproved ? vacationResume.Older : 0;
                    float available = vacationResume.Total + olderDays - vacationResume.Used;

                    if (absenceTime.Days > 0 || absenceTime.TotalHours > scheduleDto.TsExpectedWorkHours.TotalHours / 2)
                    {
                        if (available < 1)
                        {

                            return new ResultDto<List<AbsenceDto>>
                            {
                                Success = false,
                                ErrorType = ErrorType.CannotSelectMoreDaysThanTheDaysYouHaveAvailable,
                                ErrorMessage = $"{Resx.CannotSelectMoreDaysThanTheDaysYouHaveAvailable} {employeeDto.Number} - {employeeDto.Name}"
                            };
                        }
                    }
                    else
                    {
                        if (available <= 0)
                        {

                            return new ResultDto<List<AbsenceDto>>
                            {
                                Success = false,
                                ErrorType = ErrorType.CannotSelectMoreDaysThanTheDaysYouHaveAvailable,
                                ErrorMessage = $"{Resx.CannotSelectMoreDaysThanTheDaysYouHaveAvailable} {employeeDto.Number} - {employeeDto.Name}"
                            };
                        }
                    }
                }
            }

            // week schedule and employee exempt of marking, absences are fixed at middle
            if (scheduleDto.Isento || scheduleDto.WeekSchedule)
            {
                DateTime middle = scheduleDto.EndOfDay.AddMinutes(1);

                middle = scheduleDto.StartOfDay.AddTicks((middle - scheduleDto.StartOfDay).Ticks / 2);

                TimeSpan halfTime = new(absenceTime.Ticks / 2);
                absenceStart = middle - halfTime;
                absenceEnd = middle + halfTime;
            }
            // Prepare absence DTO
            absenceDto.IdEmployees = idEmployee;
            absenceDto.DateOfProccess = dayOfProccess;
            absenceDto.StartDate = absenceStart;
            absenceDto.EndDate = absenceEnd;
            absenceDto.Reason = idReason;
            absenceDto.Comments = comments;
            absenceDto.Approved = approved;
            absenceDto.Hours = absenceTime.Hours;
            absenceDto.Minutes = absenceTime.Minutes;
            absenceDto.ApprovedBySuperior = approvedBySuperior;
            absenceDto.SetBySoftware = false;

            // Add or update absence
            bool success = absenceDto.IsNew ? AddAbsence(absenceDto, absenceJustificationPath) != null : UpdateAbsence(absenceDto, absenceJustificationPath) != null;

            if (success)
            {
                ProcessAbsencesSuccess(idEmployee, absenceDto.IdAbsences, idReason, approved, dayOfProccess, originalStartDate, originalEndDate, stringDatesProccessed, portalUrl, reasonDto.Name);
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = true,
                    Data = [absenceDto]
                };
            }
        }
        else if (consecutiveDays)
        {
            // CHECK IF REASON DELETE VACATION DAY
            CheckIfReasonDeleteVacationDay(reasonDto.DeleteVacationDay, dayOfProccess, idEmployee, allVacations);

            // Use middle of day if no schedule
            DateTime middle = scheduleDto != null ? scheduleDto.StartOfDay + TimeSpan.FromTicks((scheduleDto.EndOfDay - scheduleDto.StartOfDay).Ticks / 2) : new DateTime(dayOfProccess.Year, dayOfProccess.Month, dayOfProccess.Day, 12, 0, 0);

            // Prepare absence DTO
            absenceDto.IdEmployees = idEmployee;
            absenceDto.DateOfProccess = dayOfProccess;
            absenceDto.StartDate = middle;
            absenceDto.EndDate = middle;
            absenceDto.Reason = idReason;
            absenceDto.Comments = comments;
            absenceDto.Approved = approved;
            absenceDto.Hours = 0;
            absenceDto.Minutes = 0;
            absenceDto.ApprovedBySuperior = approvedBySuperior;
            absenceDto.SetBySoftware = false;
            absenceDto.NumberDays = 1;
            
            // Add or update absence
            bool success = absenceDto.IsNew ? AddAbsence(absenceDto, absenceJustificationPath) != null : UpdateAbsence(absenceDto, absenceJustificationPath) != null;

            if (success)
            {
                ProcessAbsencesSuccess(idEmployee, absenceDto.IdAbsences, idReason, approved, dayOfProccess, originalStartDate, originalEndDate, stringDatesProccessed, portalUrl, reasonDto.Name);
                return new ResultDto<List<AbsenceDto>>
                {
                    Success = true,
                    Data = [absenceDto]
                };
            }
        }

        return new ResultDto<List<AbsenceDto>>
        {
            Success = false,
            ErrorType = ErrorType.Error,
            ErrorMessage = $"{Resx.Error}"
        };
    }

    /// <summary>
    /// Validates if the duration of the absence meets the minimum and maximum requirements defined in the reason
    /// </summary>
    /// <param name="reasonDto">The absence reason containing duration rules</param>
    /// <param name="startDate">The start date of the absence</param>
    /// <param name="endDate">The end date of the absence</param>
    /// <param name="employeeDto">The employee for whom the absence is being created</param>
    /// <returns>Validation failure details, or null if validation passed</returns>
    private DurationValidationResult ValidateAbsenceDuration(ReasonDto reasonDto, DateTime startDate, DateTime endDate, EmployeeDto employeeDto)
    {
        TimeSpan duration = endDate - startDate;

        // Check minimum duration in days
        if (reasonDto.MinDuration > 0 && duration.TotalDays < reasonDto.MinDuration)
        {
            return new DurationValidationResult
            {
                ErrorType = ErrorType.AbsenceMinimumDurationNotMet,
                ErrorMessage = $"{Resx.NotHaveTheMinimumNumberOfDaysSelectedToUseThisAbsence} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        // Check maximum duration in days
        if (reasonDto.MaxDuration > 0 && duration.TotalDays > reasonDto.MaxDuration)
        {
            return new DurationValidationResult
            {
                ErrorType = ErrorType.AbsenceMaxDurationExceeded,
                ErrorMessage = $"{Resx.HaveSelectedMoreDaysThanAllowedToBeAbleToUseThisAbsenceReason} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        // Check minimum duration in minutes
        if (reasonDto.MinDurationMinutes > 0 && duration.TotalMinutes < reasonDto.MinDurationMinutes)
        {
            return new DurationValidationResult
            {
                ErrorType = ErrorType.AbsenceMinimumMinutesNotMet,
                ErrorMessage = $"{Resx.DoNotHaveTheMinimumTimeSelectedSoYouCanUseThisAbsenceRatio} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        // Check maximum duration in minutes
        if (reasonDto.MaxDurationMinutes > 0 && duration.TotalMinutes > reasonDto.MaxDurationMinutes)
        {
            return new DurationValidationResult
            {
                ErrorType = ErrorType.AbsenceMaxMinutesExceeded,
                ErrorMessage = $"{Resx.SelectedLongerThanAllowedToBeAbleToUseThisAbsenceRatio} {employeeDto.Number} - {employeeDto.Name}"
            };
        }

        return null;
    }

    /// <summary>
    /// Cuts an absence to the day's schedule hours and, for a reason that adjusts to the fixed period, to the schedule's fixed
    /// periods (without a reason, to the hours alone).
    /// </summary>
    /// <returns>True when the reason separates the absence into the schedule's two fixed periods, one absence in each
    /// (ProcessFixedPeriodAbsence); the absence is then cut to the schedule hours alone</returns>
    private static bool AdjustAbsenceToSchedule(ScheduleDto scheduleDto, ReasonDto reasonDto, ref DateTime absenceStart, ref DateTime absenceEnd)
    {
        //CHECK IF ABSENCE IS WITHIN SCHEDULE HOURS
        if (absenceStart < scheduleDto.EntryHourDate) absenceStart = scheduleDto.EntryHourDate;
        if (absenceStart > scheduleDto.ExitHourDate) absenceStart = scheduleDto.ExitHourDate;

        if (absenceEnd < scheduleDto.EntryHourDate) absenceEnd = scheduleDto.EntryHourDate;
        if (absenceEnd > scheduleDto.ExitHourDate) absenceEnd = scheduleDto.ExitHourDate;

        // IF THERE IS A FIXED PERIOD FOR THE ABSENCE
        if (reasonDto?.AdjustFixedPeriod == 1)
        {
            if (scheduleDto.Fixed1 && scheduleDto.Fixed2)
            {
                if (reasonDto.SeparateFixedPeriod == 1) return true;

                // ajusta o periodo fixo ao se alterar o valor start ou stop para respeitar o intervalo no periodo fixo
                if (absenceStart < scheduleDto.FixedStart1Date) absenceStart = scheduleDto.FixedStart1Date;
                if (absenceEnd > scheduleDto.FixedStop2Date) absenceEnd = scheduleDto.FixedStop2Date;
                if (absenceStart > scheduleDto.FixedStop1Date && absenceStart < scheduleDto.FixedStart2Date) absenceStart = scheduleDto.FixedStart2Date;
                if (absenceEnd < scheduleDto.FixedStart2Date && absenceEnd > scheduleDto.FixedStop1Date) absenceEnd = scheduleDto.FixedStop1Date;
            }
            else if (scheduleDto.Fixed1)
            {
                if (absenceStart < scheduleDto.FixedStart1Date) absenceStart = scheduleDto.FixedStart1Date;
                if (absenceEnd > scheduleDto.FixedStop1Date) absenceEnd = scheduleDto.FixedStop1Date;
            }
            else if (scheduleDto.Fixed2)
            {
                if (absenceStart < scheduleDto.FixedStart2Date) absenceStart = scheduleDto.FixedStart2Date;
                if (absenceEnd > scheduleDto.FixedStop2Date) absenceEnd = scheduleDto.FixedStop2Date;
            }
        }
        return false;
    }

    /// <summary>
    /// Processes an absence for a specific fixed period of the day
    /// </summary>
    /// <param name="idEmployee">The employee identifier</param>
    /// <param name="idReason">The absence reason identifier</param>
    /// <param name="dayOfProccess">The date being processed</param>
    /// <param name="absenceStart">The complete absence start time</param>
    /// <param name="absenceEnd">The complete absence end time</param>
    /// <param name="fixedStart">The start time of the fixed period</param>
    /// <param name="fixedEnd">The end time of the fixed period</param>
    /// <param name="comments">Comments for the absence</param>
    /// <param name="approved">Whether the absence is approved</param>
    /// <param name="approvedBySuperior">Whether the absence is approved by a superior</param>
    /// <param name="absenceJustificationPath">Path for justification files</param>
    /// <param name="stringDatesProccessed">String of dates already processed for alerts</param>
    /// <param name="portalUrl">URL for portal links in alerts</param>
    /// <returns>The created absence or null if the absence could not be created</returns>
    private AbsenceDto ProcessFixedPeriodAbsence(Guid idEmployee, Guid idReason, DateTime dayOfProccess, DateTime absenceStart, DateTime absenceEnd, DateTime fixedStart, DateTime fixedEnd, string comments, bool approved, bool approvedBySuperior, string absenceJustificationPath, DateTime originalStartDate, DateTime originalEndDate, string stringDatesProccessed, string portalUrl, string reasonName)
    {
        DateTime adjustedStart = fixedStart > absenceStart ? fixedStart : absenceStart;
        DateTime adjustedEnd = fixedEnd < absenceEnd ? fixedEnd : absenceEnd;

        if (adjustedStart < adjustedEnd)
        {
            AbsenceDto absenceDto = AddAbsence(idEmployee, idReason, dayOfProccess, adjustedStart, adjustedEnd, adjustedEnd - adjustedStart, comments, approved, false, "", approvedBySuperior, absenceJustificationPath);
            if (absenceDto != null)
            {
                this.ProcessAbsencesSuccess(idEmployee, absenceDto.IdAbsences, idReason, approved, dayOfProccess, originalStartDate, originalEndDate, stringDatesProccessed, portalUrl, reasonName);
                return absenceDto;
            }
        }

        return null;
    }

    private void ProcessAbsencesSuccess(Guid idEmployee, Guid idAbsence, Guid idReason, bool approved, DateTime dayOfProccess, DateTime startDate, DateTime endDate, string listOfDates, string portalUrl, string reasonName)
    {
        // Need to send alert 
        if (!approved)
        {
            this.NeedToSendAlert(idEmployee, Oids.idAlertsTypeEmployeesVacationsFaults, startDate, "", "", "", "", "", idAbsence, "", $"AbsencesVacations/FormConsultAbsences.aspx?idEmployee={idEmployee}&date={startDate.ToString("yyyy-MM-dd")}", listOfDates, portalUrl, Resx.Absence, reasonName);
            this.NeedToSendAlert(idEmployee, Oids.idAlertsTypeMarkAbsences, startDate, "", "", "", "", "", idAbsence, "", $"AbsencesVacations/FormConsultAbsences.aspx?idEmployee={idEmployee}&date={startDate.ToString("yyyy-MM-dd")}", listOfDates, portalUrl, Resx.Absence, reasonName);
        }

        // recalc employee contingent values
        RecalcEmployeeContingentValues(idEmployee, dayOfProccess, idReason);

        // add approval needed
        this.AddOrUpdateApprovals("absences", idAbsence, _logic.EmployeeDetails.Employee.IdEmployees, idEmployee, approved);

        // check tracking requests
        CheckTrackingRequests(idAbsence, "absences", idEmployee, approved, false, _logic.EmployeeDetails.Employee.IdEmployees);

        // recalc data for employee, if needed
        if (_logic.Parameters.ParametersDto.AutomaticRecalcData)
        {
            this.RecalcData(idEmployee, startDate, endDate);
        }
    }
    /// <summary>
    /// Checks if a specific reason for absence should delete vacation days.
    /// </summary>
    /// <param name="deleteVacationDay">Specifies whether the reason for absence should delete vacation days.</param>
    /// <param name="date">The date of the absence.</param>
    /// <param name="idEmployee">The ID of the employee.</param>
    /// <param name="vacationList">The list of vacations.</param>
    public void CheckIfReasonDeleteVacationDay(bool deleteVacationDay, DateTime date, Guid idEmployee, List<VacationDto> vacationList)
    {
        if (deleteVacationDay)
        {
            if (vacationList != null)
            {
                if (vacationList.Count > 0)
                {
                    VacationDto vacationEliminated = vacationList.FirstOrDefault(x => (x.StartDate >= date && x.StartDate <= SharedUtils.GetEndDay(date.Date)) || (x.DateOfProccess == date));
                    if (vacationEliminated != null)
                    {
                        if (vacationEliminated.NumberDays >= 1)
                        {
                            if (_logic.Database.DeleteVacationDto(vacationEliminated.IdVacations))
                            {
                                _logic.DbMethods.delEmployeeVacations(idEmployee.ToString(), vacationEliminated.IdVacations.ToString());
                                //Delete vacation day from the vacation resume
                                VacationResumeDto vacationResume = _logic.Database.GetVacationResumeDtoByEmployeeAndYear(idEmployee, date.Year);
                                if (vacationResume != null)
                                {
                                    vacationResume.Used -= vacationEliminated.NumberDays;
                                    _logic.Database.UpdateVacationResumeDto(vacationResume);
                                }
                            }
                        }
                    }
                }
            }
        }

    }

    public AbsenceDto AddAbsence(Guid idEmployees, Guid idReasons, DateTime date, DateTime startDate, DateTime endDate, TimeSpan ts, string comments = "", bool approved = true, bool setBySoftware = false, string justify = "", bool approvedBySuperior = true, string absenceJustificationPath = "")
    {
        AbsenceDto absenceDto = new()
        {
            IdEmployees = idEmployees,
            DateOfProccess = date,
            StartDate = startDate,
            EndDate = endDate,
            Reason = idReasons,
            Comments = comments,
            Approved = approved,
            Hours = ts.Hours,
            Minutes = ts.Minutes,
            ApprovedBySuperior = approvedBySuperior,
            SetBySoftware = setBySoftware,
            Justify = justify
        };

        return AddAbsence(absenceDto, absenceJustificationPath);
    }

}
