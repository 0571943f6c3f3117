/*
 * Carries a flat result of code, name, device and schedule text; with no [Table] or [Key] it maps
 * to no table.
 */
using System;

namespace time.track.logic.Dtos
{
    public class AccessScheduleConsultDto
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Device { get; set; }
        public string Schedule { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
