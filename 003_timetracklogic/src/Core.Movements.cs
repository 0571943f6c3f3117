using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils.Enums;
using time.track.utils.Shared;

namespace time.track.logic
{
    public partial class Core
    {
        #region Employee parameters

        /// <summary>
        /// The employee's settings from the employee's parameters (EmployeesParameters): the row whose name is the member's
        /// name (any case) gives its value ("1" or "true" for yes). Without a row, what the employee is allowed to do stays
        /// allowed, what is required of the employee is not required, GmtTime is empty and the limits are 0.
        /// </summary>
        public EmployeeParameterSettings GetEmployeeParametersDto(EmployeeDto employee)
        {
            if (employee == null)
            {
                return null;
            }

            var settings = new EmployeeParameterSettings
            {
                AllowPortalMovement = true,
                AllowMobileMovement = true,
                AllowOfflineMovements = true
            };

            Parameters.SetFromRows(settings, _logic.Database.GetEmployeeParameterListDto(employee.IdEmployees).Select(x => (x.Name, x.Value)));

            return settings;
        }

        #endregion Employee parameters

        #region Approvals

        /// <summary>
        /// Whether a request (movement, absence, vacation) that <paramref name="idEmployeeWhoMadeRequest"/> makes for
        /// <paramref name="idEmployee"/> is approved as it is made: always when the user approves automatically; otherwise only
        /// when superiors may approve (<paramref name="superiorApproves"/>) and the one who makes it is a superior of the employee
        /// for that kind of request, of the highest level among them when the kind is approved by levels.
        /// </summary>
        public bool CheckApprovedOrNot(string typeOfApproval, Guid idGeneral, Guid idEmployeeWhoMadeRequest, Guid idEmployee, bool automaticApproval, bool isNew, bool superiorApproves, Guid? idReason = null)
        {
            if (automaticApproval)
            {
                return true;
            }

            if (!superiorApproves || idEmployeeWhoMadeRequest == idEmployee)
            {
                return false;
            }

            var superiors = GetSuperiorsForApproval(idEmployee, typeOfApproval);
            var requester = superiors.FirstOrDefault(x => x.IdEmployeesSuperior == idEmployeeWhoMadeRequest);
            if (requester == null)
            {
                return false;
            }

            if (!IsApprovedByLevels(typeOfApproval))
            {
                return true;
            }

            return !superiors.Any(x => x.Level > requester.Level);
        }

        /// <summary>
        /// Keeps the approval that a request still waits for (Approvals, by the request's id): an approved request waits for
        /// none, so its row goes; one not approved gets a row with the level its maker approved it at (0 when the maker is not
        /// one of the employee's superiors for that kind), which the alerts to the next level read. An existing row is left as
        /// it is unless <paramref name="updateExisting"/>.
        /// </summary>
        public bool AddOrUpdateApprovals(string typeOfApproval, Guid idGeneral, Guid idEmployeeWhoMadeRequest, Guid idEmployee, bool approved, bool updateExisting = false)
        {
            var approvalDto = _logic.Database.GetApprovalDtoByIdGeneral(idGeneral);

            if (approved)
            {
                return approvalDto == null || _logic.Database.DeleteApprovalDtoByIdGeneral(idGeneral);
            }

            var requester = GetSuperiorsForApproval(idEmployee, typeOfApproval).FirstOrDefault(x => x.IdEmployeesSuperior == idEmployeeWhoMadeRequest);
            var levelOfApproval = requester != null && idEmployeeWhoMadeRequest != idEmployee ? requester.Level : 0;

            if (approvalDto == null)
            {
                return _logic.Database.AddApprovalDto(new ApprovalDto
                {
                    IdApprovals = Guid.NewGuid(),
                    IdGeneral = idGeneral,
                    TypeOfApproval = typeOfApproval,
                    LevelOfApproval = levelOfApproval,
                    CreatedAt = DateTime.Now
                });
            }

            if (!updateExisting)
            {
                return true;
            }

            approvalDto.TypeOfApproval = typeOfApproval;
            approvalDto.LevelOfApproval = Math.Max(approvalDto.LevelOfApproval, levelOfApproval);
            return _logic.Database.UpdateApprovalDto(approvalDto);
        }

        /// <summary>
        /// The employee's superiors who deal with the kind of request: their TypeOfLevel holds its code (absences 0,
        /// vacations 1, movements 2, expenses 3), as the alerts to superiors read it.
        /// </summary>
        private List<EmployeeSuperiorDto> GetSuperiorsForApproval(Guid idEmployee, string typeOfApproval)
        {
            string code;
            switch (typeOfApproval)
            {
                case "absences": code = "0"; break;
                case "vacations": code = "1"; break;
                case "moviments": code = "2"; break;
                default: code = "3"; break;
            }

            return _logic.Database.GetEmployeeSuperiorListDtoByEmployeeAndType(idEmployee, code);
        }

        private bool IsApprovedByLevels(string typeOfApproval)
        {
            var parameters = _logic.Parameters.ParametersDto;
            if (!parameters.ApprovalByLevels)
            {
                return false;
            }

            switch (typeOfApproval)
            {
                case "absences": return parameters.ApprovalByLevelsAbsences;
                case "vacations": return parameters.ApprovalByLevelsVacations;
                case "moviments": return parameters.ApprovalByLevelsMoviments;
                case "extraHours": return parameters.ApprovalExtraHoursRequired;
                default: return false;
            }
        }

        /// <summary>
        /// Follows a request until it is settled (TrackingRequests, by the request's id): a request waiting for approval
        /// gets a row; an approved or deleted one loses it.
        /// </summary>
        public bool CheckTrackingRequests(Guid idGeneral, string typeOfRequest, Guid idEmployee, bool approved, bool deleted, Guid idEmployeeWhoMadeRequest)
        {
            var trackingRequestDto = _logic.Database.GetTrackingRequestDtoByIdGeneral(idGeneral);

            if (approved || deleted)
            {
                return trackingRequestDto == null || _logic.Database.DeleteTrackingRequestDto(trackingRequestDto.IdTrackingRequests);
            }

            if (trackingRequestDto != null)
            {
                return true;
            }

            return _logic.Database.AddTrackingRequestDto(new TrackingRequestDto
            {
                IdTrackingRequests = Guid.NewGuid(),
                IdGeneral = idGeneral,
                CreatedAt = DateTime.Now
            });
        }

        #endregion Approvals

        #region Movements

        /// <summary>
        /// Stores the movement with the values given; the result holds the movement stored.
        /// </summary>
        public ResultDto<MovementDto> AddMovementDto(DateTime date, Guid idEmployee, MovementSource movementSource, Guid? movimentType, Guid? device, string photo,
            bool ignored, bool manuallyClassified, string justification, Guid? idUser, string workCode, int aprovmentLevel, Guid? idUserJust,
            string justificationObs, int insertType, double latitude, double longitude, int automaticInOut, bool approved, string infoString,
            Guid? idDoor, Guid? idMovimentsDirection, int doorID, bool isTimeMoviment, bool isAccessMoviment, bool approvedBySuperior, int eventType,
            string descriptionA, string descriptionB, string descriptionC, string descriptionD, string descriptionE, bool ignoreToBreakTime,
            string streetName, bool sentToEticadata, Guid? idZones, bool driveMovement, bool exported, Guid? idTaskManagement)
        {
            var movementDto = new MovementDto
            {
                IdMoviments = Guid.NewGuid(),
                IdEmployee = idEmployee,
                Date = date,
                MovimentType = movimentType,
                Device = device,
                Photo = photo,
                Ignored = ignored,
                ManuallyClassified = manuallyClassified,
                Justification = justification,
                IdUser = idUser,
                WorkCode = workCode,
                AprovmentLevel = aprovmentLevel,
                IdUserJust = idUserJust,
                JustificationObs = justificationObs,
                InsertType = insertType,
                Latitude = latitude,
                Longitude = longitude,
                AutomaticInOut = automaticInOut,
                Approved = approved,
                InfoString = infoString,
                IdDoor = idDoor,
                IdMovimentsDirection = idMovimentsDirection,
                DoorID = doorID,
                IsTimeMoviment = isTimeMoviment,
                IsAccessMoviment = isAccessMoviment,
                ApprovedBySuperior = approvedBySuperior,
                EventType = eventType,
                DescriptionA = descriptionA,
                DescriptionB = descriptionB,
                DescriptionC = descriptionC,
                DescriptionD = descriptionD,
                DescriptionE = descriptionE,
                IgnoreToBreakTime = ignoreToBreakTime,
                StreetName = streetName,
                SentToEticadata = sentToEticadata,
                IdZones = idZones,
                DriveMovement = driveMovement,
                Exported = exported,
                IdTaskManagement = idTaskManagement,
                CreatedAt = DateTime.Now
            };

            try
            {
                if (_logic.Database.AddMovementDto(movementDto))
                {
                    Log.Info((_logic.UseCloud ? _logic.ClientId + " " : "") + "Movement added (" + movementSource + "): " + idEmployee + " " + date.ToString("yyyy-MM-dd HH:mm:ss"));
                    return new ResultDto<MovementDto> { Success = true, Data = movementDto };
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddMovementDto", ex);
            }

            return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.Error, ErrorMessage = Resx.ErrorAddingMovement };
        }

        /// <summary>
        /// Classifies the day's movements by their order within the schedule's day: the first is the entry of work, the last
        /// (of an even count) the exit of work, those between exits for and entries after a break. Movements classified by
        /// hand keep their type, but count in the order; task movements (IsTaskMovement) keep their type and are left out
        /// of the order. The movement just added (<paramref name="movementDto"/>) takes its new type too.
        /// </summary>
        public void CheckMovementsParametersDto(List<MovementDto> movementsList, MovementDto movementDto, ScheduleDto scheduleDto)
        {
            if (movementsList == null)
            {
                return;
            }

            var dayMovements = movementsList
                .Where(x => x.Date >= scheduleDto.StartOfDay && x.Date <= scheduleDto.EndOfDay)
                .Where(x => !IsTaskMovement(x))
                .OrderBy(x => x.Date)
                .ToList();

            for (int i = 0; i < dayMovements.Count; i++)
            {
                var movement = dayMovements[i];
                Guid movimentType;
                if (i == 0)
                    movimentType = Oids.idMovimentsTypeEntryWork;
                else if (i % 2 == 0)
                    movimentType = Oids.idMovimentsTypeEntryAfterBreak;
                else if (i == dayMovements.Count - 1)
                    movimentType = Oids.idMovimentsTypeExitWork;
                else
                    movimentType = Oids.idMovimentsTypeExitForBreak;

                if (movement.ManuallyClassified || movement.MovimentType == movimentType)
                {
                    continue;
                }

                movement.MovimentType = movimentType;
                _logic.Database.UpdateMovementDto(movement);

                if (movementDto != null && movementDto.IdMoviments == movement.IdMoviments)
                {
                    movementDto.MovimentType = movimentType;
                }
            }
        }

        /// <summary>
        /// Whether the movement starts or stops a task (a work code, or a task type): it counts neither in the order nor as work.
        /// </summary>
        private static bool IsTaskMovement(MovementDto movement)
        {
            return SharedUtils.IsWorkCodeMovement(movement.WorkCode) || movement.MovimentType == Oids.idMovimentsTypeTaskStart || movement.MovimentType == Oids.idMovimentsTypeTaskStop;
        }

        #endregion Movements

        #region Work resume

        /// <summary>
        /// Recomputes the work resume of each day from the day of <paramref name="startDate"/> to the day of <paramref name="endDate"/>.
        /// </summary>
        public bool RecalcData(Guid idEmployee, DateTime startDate, DateTime endDate)
        {
            var result = true;
            for (var day = startDate.Date; day <= endDate; day = day.AddDays(1))
            {
                result &= RecalcData(idEmployee, day, false);
            }

            return result;
        }

        /// <summary>
        /// Recomputes the employee's work resume of a day from its schedule and movements: the day of <paramref name="date"/>,
        /// or with <paramref name="isMovementDate"/> the schedule day that holds that moment. A closed day is left as it is.
        /// Fault: a scheduled day that is over without movements, absences (other than system faults) or vacations;
        /// HasExceptions: an entry or exit without its pair (task movements are no work and count in neither); the ...ToApprove
        /// flags: movements, absences, vacations waiting for approval; ExtraHours: the time worked beyond the schedule's expected hours (as a time of day).
        /// </summary>
        public bool RecalcData(Guid idEmployee, DateTime date, bool isMovementDate)
        {
            try
            {
                var scheduleDto = isMovementDate ? GetScheduleFromMovementDate(idEmployee, date) : GetScheduleFromDate(idEmployee, date);
                var day = scheduleDto.Date == default(DateTime) ? date.Date : scheduleDto.Date;
                var startOfDay = scheduleDto.Date == default(DateTime) ? day : scheduleDto.StartOfDay;
                var endOfDay = scheduleDto.Date == default(DateTime) ? day.GetEndDay() : scheduleDto.EndOfDay;
                var employees = new List<Guid> { idEmployee };

                var workResumeDto = _logic.Database.GetWorkResumeListDto(employees, day, day.GetEndDay()).FirstOrDefault();
                if (workResumeDto != null && workResumeDto.Closed)
                {
                    return false;
                }

                var movements = _logic.Database.GetMovementListDto(employees, startOfDay, endOfDay, true, false);
                var workMovements = movements.Where(x => !IsTaskMovement(x)).ToList();
                var movementsToApprove = _logic.Database.GetMovementListDtoNotApproved(employees, startOfDay, endOfDay);
                var absences = _logic.Database.GetAbsencesWithReasonListDto(employees, startOfDay, endOfDay, null, (int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustApproved);
                var absencesToApprove = _logic.Database.GetAbsencesWithReasonListDto(employees, startOfDay, endOfDay, null, (int)CountAbsenteeismOption.AllAbsences, (int)ApprovedFilter.JustNotApproved);
                var vacations = _logic.Database.GetVacationListDto(employees, startOfDay, endOfDay, (int)ApprovedFilter.JustApproved);
                var vacationsToApprove = _logic.Database.GetVacationListDto(employees, startOfDay, endOfDay, (int)ApprovedFilter.JustNotApproved);

                var workedTime = TimeSpan.Zero;
                DateTime? entryDate = null;
                foreach (var movement in workMovements.Where(x => x.MovimentType.HasValue).OrderBy(x => x.Date))
                {
                    if (SharedUtils.IsEntryMovement(movement.MovimentType.Value))
                    {
                        if (entryDate == null)
                        {
                            entryDate = movement.Date;
                        }
                    }
                    else if (entryDate != null)
                    {
                        workedTime += movement.Date - entryDate.Value;
                        entryDate = null;
                    }
                }

                var extraHours = scheduleDto.EmployeeHasSchedule ? workedTime - scheduleDto.TsExpectedWorkHours : workedTime;
                if (extraHours < TimeSpan.Zero)
                {
                    extraHours = TimeSpan.Zero;
                }

                var isNew = workResumeDto == null;
                if (isNew)
                {
                    workResumeDto = new WorkResumeDto { IdWorkResume = Guid.NewGuid(), IdEmployee = idEmployee, CreatedAt = DateTime.Now };
                }

                workResumeDto.Date = day;
                workResumeDto.StartOfDay = startOfDay;
                workResumeDto.EndOfDay = endOfDay;
                workResumeDto.IdSchedule = scheduleDto.EmployeeHasSchedule ? scheduleDto.IdSchedules : (Guid?)null;
                workResumeDto.Fault = scheduleDto.EmployeeHasSchedule && !scheduleDto.Isento && endOfDay < DateTime.Now
                    && movements.Count == 0 && !absences.Any(x => !SharedUtils.IsSystemFault(x.Absence.Reason)) && vacations.Count == 0;
                workResumeDto.HasExceptions = workMovements.Count % 2 != 0;
                workResumeDto.HasMovementsToApprove = movementsToApprove.Count > 0;
                workResumeDto.HasAbsencesToApprove = absencesToApprove.Count > 0;
                workResumeDto.HasVacationsToApprove = vacationsToApprove.Count > 0;
                workResumeDto.ExtraHours = new DateTime(1900, 1, 1).Add(extraHours);

                return isNew ? _logic.Database.AddWorkResumeDto(workResumeDto) : _logic.Database.UpdateWorkResumeDto(workResumeDto);
            }
            catch (Exception ex)
            {
                Log.Error((_logic.UseCloud ? _logic.ClientId + " " : "") + "Error in RecalcData", ex);
                return false;
            }
        }

        #endregion Work resume
    }
}
