using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;

namespace time.track.logic
{
    public partial class Core
    {
        #region Reasons contingents

        /// <summary>
        /// Checks the contingents of the reason (ReasonsContingent) against the employee's values (EmployeesContingentValues):
        /// the days or minutes of the period, added to what the employee used in each value's period, must not pass its total.
        /// </summary>
        /// <returns>The warnings, one line for each contingent passed; empty when none is passed</returns>
        public string CheckReasonsContingent(string idEmployee, string employeeNumber, string idReason, DateTime startDate, DateTime endDate, bool consecutiveDays, bool isNew, bool reasonChanged, string idAbsence)
        {
            Guid idEmployees, idReasons;
            if (!Guid.TryParse(idEmployee, out idEmployees) || !Guid.TryParse(idReason, out idReasons))
            {
                return string.Empty;
            }

            // the absence being edited with the same reason is already counted in the values
            AbsenceDto absenceEdited = null;
            Guid idAbsences;
            if (!isNew && !reasonChanged && Guid.TryParse(idAbsence, out idAbsences))
            {
                absenceEdited = _logic.Database.GetAbsenceDto(idAbsences);
            }

            List<string> warnings = new List<string>();

            foreach (var (contingent, values) in GetReasonContingentValues(idEmployees, idReasons, startDate, endDate))
            {
                foreach (EmployeeContingentValueDto value in values)
                {
                    int used = value.Used;
                    if (absenceEdited != null && absenceEdited.DateOfProccess.Date >= value.StartDate.Date && absenceEdited.DateOfProccess.Date <= value.EndDate.Date)
                    {
                        used -= contingent.InDays ? 1 : absenceEdited.Hours * 60 + absenceEdited.Minutes;
                    }

                    if (used + GetContingentAmount(contingent, value, idEmployees, idReasons, startDate, endDate, consecutiveDays) > value.Total)
                    {
                        warnings.Add($"{Resx.ReasonContingentLimitExceededForTheEmployeeNumber} {employeeNumber} - {contingent.Name}");
                        break;
                    }
                }
            }

            return string.Join(Environment.NewLine, warnings);
        }

        /// <summary>
        /// Takes the days or minutes of the period off the employee's values of the reason's contingents,
        /// when an absence leaves the reason.
        /// </summary>
        public void DeleteEmployeeContingent(string idReason, string idEmployee, DateTime startDate, DateTime endDate, bool consecutiveDays)
        {
            Guid idEmployees, idReasons;
            if (!Guid.TryParse(idEmployee, out idEmployees) || !Guid.TryParse(idReason, out idReasons))
            {
                return;
            }

            foreach (var (contingent, values) in GetReasonContingentValues(idEmployees, idReasons, startDate, endDate))
            {
                foreach (EmployeeContingentValueDto value in values)
                {
                    value.Used = Math.Max(0, value.Used - GetContingentAmount(contingent, value, idEmployees, idReasons, startDate, endDate, consecutiveDays));
                    _logic.Database.UpdateEmployeeContingentValueDto(value);
                }
            }
        }

        /// <summary>
        /// Counts again what the employee used of each value of the reason's contingents that holds the date:
        /// the days (one for each day with an absence) or the minutes of the absences with the contingent's reasons in the value's period.
        /// </summary>
        public void RecalcEmployeeContingentValues(Guid idEmployee, DateTime date, Guid idReason)
        {
            foreach (var (contingent, values) in GetReasonContingentValues(idEmployee, idReason, date, date))
            {
                List<Guid> reasons = _logic.Database.GetReasonContingentListDtoByContingent(contingent.IdContingent).Select(x => x.IdReasons).Distinct().ToList();

                foreach (EmployeeContingentValueDto value in values)
                {
                    // every absence counts, approved or not (approvedFilter 0)
                    List<AbsenceDto> absences = _logic.Database.GetAbsencesWithReasonListDto(new List<Guid>() { idEmployee }, value.StartDate.Date, SharedUtils.GetEndDay(value.EndDate), reasons, 0, 0)
                        .Select(x => x.Absence)
                        .Where(x => x.DateOfProccess.Date >= value.StartDate.Date && x.DateOfProccess.Date <= value.EndDate.Date)
                        .ToList();

                    value.Used = contingent.InDays
                        ? absences.Select(x => x.DateOfProccess.Date).Distinct().Count()
                        : absences.Sum(x => x.Hours * 60 + x.Minutes);
                    _logic.Database.UpdateEmployeeContingentValueDto(value);
                }
            }
        }

        /// <summary>
        /// Each contingent of the reason (ReasonsContingent) with the employee's values of it (EmployeesContingentValues)
        /// whose period (StartDate to EndDate, whole days) meets startDate to endDate.
        /// </summary>
        private IEnumerable<(ContingentDto Contingent, List<EmployeeContingentValueDto> Values)> GetReasonContingentValues(Guid idEmployee, Guid idReason, DateTime startDate, DateTime endDate)
        {
            List<ReasonContingentDto> reasonContingents = _logic.Database.GetReasonContingentListDtoByReason(idReason);
            if (reasonContingents == null || reasonContingents.Count == 0)
            {
                yield break;
            }

            List<EmployeeContingentValueDto> values = _logic.Database.GetEmployeeContingentValueListDto(new List<Guid>() { idEmployee });

            foreach (Guid idContingent in reasonContingents.Select(x => x.IdContingent).Distinct())
            {
                ContingentDto contingent = _logic.Database.GetContingentDto(idContingent);
                if (contingent == null) continue;

                yield return (contingent, values.Where(x => x.IdContingent == idContingent && x.StartDate.Date <= endDate.Date && x.EndDate.Date >= startDate.Date).ToList());
            }
        }

        /// <summary>
        /// What the part of an absence from startDate to endDate within the value's period takes from a contingent: with
        /// consecutive days, its days; else what it stores (as CheckAbsencesToAddOrEdit splits it into the schedule days of
        /// its dates, or once, on the schedule day that holds its start) on the days in the value's period with a schedule:
        /// one for each such day, or the minutes within the schedule's hours and the fixed periods of its reason, less the breaks.
        /// </summary>
        private int GetContingentAmount(ContingentDto contingent, EmployeeContingentValueDto value, Guid idEmployee, Guid idReason, DateTime absenceStart, DateTime absenceEnd, bool consecutiveDays)
        {
            if (contingent.InDays && consecutiveDays)
            {
                DateTime startDate = absenceStart > value.StartDate.Date ? absenceStart : value.StartDate.Date;
                DateTime endDate = absenceEnd < SharedUtils.GetEndDay(value.EndDate) ? absenceEnd : SharedUtils.GetEndDay(value.EndDate);
                return endDate < startDate ? 0 : (endDate.Date - startDate.Date).Days + 1;
            }

            bool split = absenceStart.Date < absenceEnd.Date && (absenceEnd - absenceStart).TotalHours > 24;
            List<ScheduleDto> days = split
                ? GetSchedulesDictionary(idEmployee, absenceStart.Date, SharedUtils.GetEndDay(absenceEnd)).Values.ToList()
                : new List<ScheduleDto> { GetScheduleFromMovementDate(idEmployee, absenceStart) };
            ReasonDto reasonDto = _logic.AuxiliarTables.Reasons.FirstOrDefault(x => x.IdReasons == idReason);

            int amount = 0;
            foreach (ScheduleDto scheduleDto in days.Where(x => x.EmployeeHasSchedule && x.Date >= value.StartDate.Date && x.Date <= value.EndDate.Date))
            {
                DateTime start = split ? scheduleDto.StartOfDay : absenceStart;
                DateTime end = split ? scheduleDto.EndOfDay : absenceEnd;
                if (contingent.InDays)
                {
                    amount++;
                }
                else if (AdjustAbsenceToSchedule(scheduleDto, reasonDto, ref start, ref end))
                {
                    amount += MinutesWithin(start, end, scheduleDto.FixedStart1Date, scheduleDto.FixedStop1Date) + MinutesWithin(start, end, scheduleDto.FixedStart2Date, scheduleDto.FixedStop2Date);
                }
                else
                {
                    TimeSpan totalBreakTime = new TimeSpan(scheduleDto.BreaksList.Where(x => !x.ProccessTimeAndMovs).Sum(x => x.TsDuration.Ticks));
                    amount += (int)CalculateAbsenceTime(scheduleDto, scheduleDto.Date, start, end, totalBreakTime).TotalMinutes;
                }
            }

            return amount;
        }

        /// <summary>
        /// The minutes of start to end within the period (what ProcessFixedPeriodAbsence stores).
        /// </summary>
        private static int MinutesWithin(DateTime start, DateTime end, DateTime periodStart, DateTime periodEnd)
        {
            TimeSpan time = (end < periodEnd ? end : periodEnd) - (start > periodStart ? start : periodStart);
            return time > TimeSpan.Zero ? (int)time.TotalMinutes : 0;
        }

        #endregion
    }
}
