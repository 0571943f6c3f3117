using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;

namespace time.track.logic
{
    public partial class Core
    {
        #region Schedules

        /// <summary>
        /// The employee's schedule of each day from the day of <paramref name="startDate"/> to <paramref name="endDate"/>, by day:
        /// the schedule that the employee's profile gives the day (profile, its month schedule, the day's column) or the one an
        /// approved schedule change puts in its place, with its hours and breaks set on that day. A day without a schedule gets
        /// a ScheduleDto with the day's bounds alone (EmployeeHasSchedule false). Each day ends where the next one starts, so
        /// that every moment belongs to one day: a day with a schedule starts at its start hour, a day without one at midnight,
        /// or where the 24 hours of a scheduled day before it end, if that is later; neither starts before the exit window
        /// (StopExitHourDate) of a scheduled day before it is over.
        /// </summary>
        public Dictionary<DateTime, ScheduleDto> GetSchedulesDictionary(Guid idEmployee, DateTime startDate, DateTime endDate)
        {
            var schedulesDictionary = new Dictionary<DateTime, ScheduleDto>();
            var employees = new List<Guid> { idEmployee };

            // the days around the range are read too: a day's bounds depend on the days beside it
            var firstDay = startDate.Date.AddDays(-1);
            var lastDay = endDate.Date.AddDays(1);

            var profileSchedules = _logic.Database.GetEmployeeProfileSchedulesListDto(employees, firstDay, lastDay.GetEndDay()).FirstOrDefault();
            var scheduleChanges = _logic.Database.GetScheduleChangeListDto(employees, firstDay, lastDay.GetEndDay());
            var schedules = new Dictionary<Guid, ScheduleDto>();
            ScheduleDto previousDay = null;

            for (var day = firstDay; day <= lastDay; day = day.AddDays(1))
            {
                var idSchedule = Guid.Empty;
                if (profileSchedules != null && profileSchedules.Schedule.ContainsKey(day))
                {
                    idSchedule = profileSchedules.Schedule[day];
                }

                var scheduleChange = scheduleChanges.LastOrDefault(x => x.Date.Date == day);
                if (scheduleChange != null)
                {
                    idSchedule = scheduleChange.IdScheduleAfter;
                }

                ScheduleDto schedule = null;
                if (idSchedule != Guid.Empty && !schedules.TryGetValue(idSchedule, out schedule))
                {
                    schedule = _logic.Database.GetScheduleDto(idSchedule);
                    if (schedule != null && schedule.DeletedAt == null)
                    {
                        schedule.BreaksList = _logic.Database.GetBreakListDtoBySchedule(idSchedule);
                    }
                    else
                    {
                        schedule = null;
                    }
                    schedules[idSchedule] = schedule;
                }

                var scheduleOfDay = schedule != null
                    ? GetScheduleOfDay(schedule, day)
                    : new ScheduleDto
                    {
                        Date = day,
                        StartOfDay = previousDay != null && previousDay.EmployeeHasSchedule && previousDay.StartOfDay.AddDays(1) > day ? previousDay.StartOfDay.AddDays(1) : day
                    };
                if (previousDay != null)
                {
                    if (previousDay.EmployeeHasSchedule && scheduleOfDay.StartOfDay <= previousDay.StopExitHourDate)
                    {
                        scheduleOfDay.StartOfDay = previousDay.StopExitHourDate.AddSeconds(1);
                    }
                    previousDay.EndOfDay = scheduleOfDay.StartOfDay.AddSeconds(-1);
                }
                if (day > firstDay && day < lastDay)
                {
                    schedulesDictionary[day] = scheduleOfDay;
                }
                previousDay = scheduleOfDay;
            }

            return schedulesDictionary;
        }

        /// <summary>
        /// A copy of the schedule with its hours and breaks set on the day: the day starts at the schedule's start hour (its end
        /// is set by GetSchedulesDictionary); an hour earlier than the one before it falls on the next day.
        /// </summary>
        private static ScheduleDto GetScheduleOfDay(ScheduleDto schedule, DateTime day)
        {
            var startOfDay = day.Date + schedule.StartDayHour.TimeOfDay;
            var entryHourDate = HourOnDay(schedule.EntryHour, startOfDay);
            var exitHourDate = HourOnDay(schedule.ExitHour, entryHourDate);
            var fixedStart1Date = HourOnDay(schedule.FixedStart1, startOfDay);
            var fixedStop1Date = HourOnDay(schedule.FixedStop1, fixedStart1Date);
            var fixedStart2Date = HourOnDay(schedule.FixedStart2, fixedStop1Date);

            var startEntryHourDate = HourOnDay(schedule.StartEntryHour, startOfDay);
            if (startEntryHourDate > entryHourDate)
            {
                startEntryHourDate = entryHourDate;
            }

            var breaksList = new List<BreakDto>();
            foreach (var breakDto in schedule.BreaksList ?? new List<BreakDto>())
            {
                var breakStart = HourOnDay(breakDto.ExitHour, entryHourDate);
                var breakEnd = HourOnDay(breakDto.EntryHour, breakStart);
                breaksList.Add(new BreakDto
                {
                    IdBreaks = breakDto.IdBreaks,
                    IdSchedules = breakDto.IdSchedules,
                    BreakType = breakDto.BreakType,
                    ExitHour = breakDto.ExitHour,
                    EntryHour = breakDto.EntryHour,
                    ProccessTimeAndMovs = breakDto.ProccessTimeAndMovs,
                    CreatedAt = breakDto.CreatedAt,
                    UpdatedAt = breakDto.UpdatedAt,
                    DeletedAt = breakDto.DeletedAt,
                    StartEntryHourDate = breakStart,
                    StopExitHourDate = breakEnd,
                    TsDuration = breakEnd - breakStart
                });
            }

            return new ScheduleDto
            {
                IdSchedules = schedule.IdSchedules,
                Name = schedule.Name,
                AvailableToAllDepartments = schedule.AvailableToAllDepartments,
                Isento = schedule.Isento,
                WeekSchedule = schedule.WeekSchedule,
                Fixed1 = schedule.Fixed1,
                Fixed2 = schedule.Fixed2,
                StartDayHour = schedule.StartDayHour,
                EntryHour = schedule.EntryHour,
                ExitHour = schedule.ExitHour,
                StartEntryHour = schedule.StartEntryHour,
                StopExitHour = schedule.StopExitHour,
                FixedStart1 = schedule.FixedStart1,
                FixedStop1 = schedule.FixedStop1,
                FixedStart2 = schedule.FixedStart2,
                FixedStop2 = schedule.FixedStop2,
                MinWorkTime = schedule.MinWorkTime,
                CreatedAt = schedule.CreatedAt,
                UpdatedAt = schedule.UpdatedAt,
                DeletedAt = schedule.DeletedAt,
                Date = day.Date,
                EmployeeHasSchedule = true,
                StartOfDay = startOfDay,
                EntryHourDate = entryHourDate,
                ExitHourDate = exitHourDate,
                StartEntryHourDate = startEntryHourDate,
                StopExitHourDate = HourOnDay(schedule.StopExitHour, exitHourDate),
                FixedStart1Date = fixedStart1Date,
                FixedStop1Date = fixedStop1Date,
                FixedStart2Date = fixedStart2Date,
                FixedStop2Date = HourOnDay(schedule.FixedStop2, fixedStart2Date),
                MinWorkHours = schedule.MinWorkTime.TimeOfDay,
                TsExpectedWorkHours = (exitHourDate - entryHourDate) - new TimeSpan(breaksList.Sum(x => x.TsDuration.Ticks)),
                BreaksList = breaksList
            };
        }

        /// <summary>
        /// The time of day of <paramref name="hour"/> on the first date that is not before <paramref name="notBefore"/>.
        /// </summary>
        private static DateTime HourOnDay(DateTime hour, DateTime notBefore)
        {
            var date = notBefore.Date + hour.TimeOfDay;
            return date < notBefore ? date.AddDays(1) : date;
        }

        #endregion Schedules
    }
}
