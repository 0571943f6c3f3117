/*
 * Gathers a work resume with its employee, department, schedule, hour package summary, movements,
 * vacations, absences and extra hours. It has no [Key], so GenericRepository's entity methods
 * throw InvalidOperationException for it.
 */
using System.Collections.Generic;

namespace time.track.logic.Dtos
{
    public class WorkResumeAggregateDto
    {
        public WorkResumeDto WorkResume { get; set; }
        public WorkInformationDto WorkInformation { get; set; }
        public EmployeeDto Employee { get; set; }
        public DepartmentDto Department { get; set; }
        public ScheduleDto Schedule { get; set; }
        public HourPackageResumeDto HoursPackageResume { get; set; }
        public List<MovementDto> Moviments { get; set; }
        public List<VacationDto> Vacations { get; set; }
        public List<AbsenceWithReasonDto> Absences { get; set; }
        public List<WorkResumeExtraHourDto> WorkResumeExtraHours { get; set; }
    }
}
