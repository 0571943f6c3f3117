using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using time.track.utils;

namespace time.track.logic
{
    public partial class Core
    {
        #region Holidays

        /// <summary>
        /// Whether the date is a holiday for the employee: a holiday of that day for every employee, or for the employee's department.
        /// </summary>
        public bool VerifyHolidays(DateTime date, Guid idEmployee)
        {
            EmployeeDto employeeDto = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);

            return _logic.Database.GetAllHolidayDto().Any(x => x.Year == date.Year && x.Month == date.Month && x.Day == date.Day
                && (x.IdDepartment == null || (employeeDto != null && x.IdDepartment == employeeDto.IdDepartment)));
        }

        #endregion

        #region Absences

        /// <summary>
        /// The time of an absence within the day's schedule: the time between start and end, less the breaks that are not work time
        /// (up to totalBreakTime) that fall within it, and no more than the day's expected work.
        /// </summary>
        public TimeSpan CalculateAbsenceTime(ScheduleDto scheduleDto, DateTime dayOfProccess, DateTime absenceStart, DateTime absenceEnd, TimeSpan totalBreakTime)
        {
            if (absenceEnd <= absenceStart) return TimeSpan.Zero;

            TimeSpan absenceTime = absenceEnd - absenceStart;

            TimeSpan breakTime = TimeSpan.Zero;
            foreach (BreakDto breakDto in scheduleDto.BreaksList.Where(x => !x.ProccessTimeAndMovs))
            {
                if (breakDto.StopExitHourDate > breakDto.StartEntryHourDate)
                {
                    // the part of the break's period within the absence, no more than the break
                    DateTime start = breakDto.StartEntryHourDate > absenceStart ? breakDto.StartEntryHourDate : absenceStart;
                    DateTime end = breakDto.StopExitHourDate < absenceEnd ? breakDto.StopExitHourDate : absenceEnd;
                    if (end > start) breakTime += end - start < breakDto.TsDuration ? end - start : breakDto.TsDuration;
                }
                else if (absenceStart <= scheduleDto.EntryHourDate && absenceEnd >= scheduleDto.ExitHourDate)
                {
                    // a break without a period of its own is within an absence of the whole day
                    breakTime += breakDto.TsDuration;
                }
            }

            if (breakTime > totalBreakTime) breakTime = totalBreakTime;
            absenceTime -= breakTime;

            if (scheduleDto.TsExpectedWorkHours > TimeSpan.Zero && absenceTime > scheduleDto.TsExpectedWorkHours) absenceTime = scheduleDto.TsExpectedWorkHours;

            return absenceTime > TimeSpan.Zero ? absenceTime : TimeSpan.Zero;
        }

        #endregion

        #region Vacations resume

        /// <summary>
        /// Makes and stores the employee's vacation resume of the year: the days of the previous year's resume (Total), what was left
        /// of them (Older, to be approved) and the days of the year's vacations (Used).
        /// </summary>
        public VacationResumeDto CalcVacationsResume(Guid idEmployee, int year)
        {
            VacationResumeDto previousResume = _logic.Database.GetVacationResumeDtoByEmployeeAndYear(idEmployee, year - 1);

            VacationResumeDto vacationResumeDto = new VacationResumeDto()
            {
                IdEmployee = idEmployee,
                Year = year,
                Total = previousResume?.Total ?? 0,
                Older = previousResume != null ? Math.Max(0, previousResume.Total + (previousResume.OlderApproved ? previousResume.Older : 0) - previousResume.Used) : 0,
                OlderApproved = false,
                Used = GetVacationDaysUsed(idEmployee, year)
            };

            return _logic.Database.AddVacationResumeDto(vacationResumeDto) ? vacationResumeDto : null;
        }

        /// <summary>
        /// Counts again the days of the year's vacations in the employee's vacation resume (made when there is none).
        /// </summary>
        public void RefreshVacationsResume(Guid idEmployee, int year)
        {
            VacationResumeDto vacationResumeDto = _logic.Database.GetVacationResumeDtoByEmployeeAndYear(idEmployee, year);
            if (vacationResumeDto == null)
            {
                CalcVacationsResume(idEmployee, year);
                return;
            }

            vacationResumeDto.Used = GetVacationDaysUsed(idEmployee, year);
            _logic.Database.UpdateVacationResumeDto(vacationResumeDto);
        }

        /// <summary>
        /// The days of the employee's vacations processed in the year, approved or not (approvedFilter 0).
        /// </summary>
        private float GetVacationDaysUsed(Guid idEmployee, int year)
        {
            DateTime start = new DateTime(year, 1, 1);

            return _logic.Database.GetVacationListDto(new List<Guid>() { idEmployee }, start, SharedUtils.GetEndDay(start.AddYears(1).AddDays(-1)), 0)
                .Where(x => x.DateOfProccess.Year == year)
                .Sum(x => x.NumberDays);
        }

        #endregion

        #region Hour package

        /// <summary>
        /// The employee's hour package in minutes at the month of the date: the balance that passes from the previous month
        /// (HoursPackage, up to maxMonthPass, or maxQuarterPass when a quarter begins) and the balance of the month's days
        /// (up to maxMonthMinutes, down to -maxMonthMinutesNegative). A limit of 0 limits nothing.
        /// </summary>
        public int GetTotalHourPackage(EmployeeDto employee, DateTime date, List<HourPackageResumeDto> hourPackageResumeListDto, int maxMonthMinutes, int maxMonthPass, int maxQuarterPass, int maxMonthMinutesNegative)
        {
            int monthMinutes = hourPackageResumeListDto?.Where(x => x.Date.Year == date.Year && x.Date.Month == date.Month).Sum(x => x.Minutes) ?? 0;
            if (maxMonthMinutes > 0 && monthMinutes > maxMonthMinutes) monthMinutes = maxMonthMinutes;
            if (maxMonthMinutesNegative > 0 && monthMinutes < -maxMonthMinutesNegative) monthMinutes = -maxMonthMinutesNegative;

            DateTime previousMonth = new DateTime(date.Year, date.Month, 1).AddMonths(-1);
            HourPackageDto previousPackage = _logic.Database.GetHourPackageListDto(new List<Guid>() { employee.IdEmployees })
                .FirstOrDefault(x => x.Year == previousMonth.Year && x.Month == previousMonth.Month);

            int passMinutes = previousPackage?.Balance ?? 0;
            int maxPass = (date.Month - 1) % 3 == 0 ? maxQuarterPass : maxMonthPass;
            if (maxPass > 0 && passMinutes > maxPass) passMinutes = maxPass;

            return passMinutes + monthMinutes;
        }

        /// <summary>
        /// Stores the day's balance of the hour package (HoursPackageResume): the extra hours of the day's work resume, less the
        /// time of the day's system faults (time missed without a reason; an absence belongs to the day it is processed on). A locked
        /// day is left as it is.
        /// </summary>
        public bool ResumePackageHours(DateTime date, EmployeeDto employee, ScheduleDto schedule, WorkResumeDto workResume, EmployeeParameterSettings employeeParameterSettings, List<AbsenceWithReasonDto> absences)
        {
            if (employee == null) return false;

            int minutes = 0;
            if (workResume != null && workResume.ExtraHours.HasValue)
            {
                minutes += (int)workResume.ExtraHours.Value.TimeOfDay.TotalMinutes;
            }

            if (absences != null)
            {
                minutes -= absences.Where(x => x.Absence.DateOfProccess.Date == date.Date && SharedUtils.IsSystemFault(x.Reason.IdReasons)).Sum(x => x.Absence.Hours * 60 + x.Absence.Minutes);
            }

            HourPackageResumeDto hourPackageResumeDto = _logic.Database.GetHourPackageResumeListDto(new List<Guid>() { employee.IdEmployees }, date.Date, SharedUtils.GetEndDay(date)).FirstOrDefault();
            if (hourPackageResumeDto != null)
            {
                if (hourPackageResumeDto.Locked) return false;

                hourPackageResumeDto.Minutes = minutes;
                return _logic.Database.UpdateHourPackageResumeDto(hourPackageResumeDto);
            }

            return _logic.Database.AddHourPackageResumeDto(new HourPackageResumeDto()
            {
                IdEmployee = employee.IdEmployees,
                Date = date.Date,
                IdTypeHourPackageReal = Oids.idTypeHoursPackageRealPackageHours,
                Minutes = minutes
            });
        }

        #endregion
    }
}
