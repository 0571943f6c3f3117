/*
 * Holds one employee's number and name with a schedule map in which each DateTime key maps to a
 * single Guid.
 */
using System;
using System.Collections.Generic;

namespace time.track.logic.Dtos
{
    public class EmployeeProfileSchedulesDto
    {
        public Guid IdEmployees { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The map starts empty rather than null, so callers can add entries at once. Calling Add
        /// twice with the same DateTime throws an ArgumentException.
        /// </summary>
        public Dictionary<DateTime, Guid> Schedule { get; set; } = new Dictionary<DateTime, Guid>();
    }
}
