/*
 * Holds one unmapped zone capacity row. Status is an int paired with a StatusText string, and the
 * timestamps here are non-nullable, unlike those in the table classes.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ReportAccessZonesCapacityDto
    {
        public int Status { get; set; }
        public int ActualCapacity { get; set; }
        public int ActualMaxCapacity { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string Name { get; set; }
        public string StatusText { get; set; }
    }
}
