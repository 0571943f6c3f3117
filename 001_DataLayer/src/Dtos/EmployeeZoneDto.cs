/*
 * Maps a row of EmployeesZones, a link table that pairs one employee id with one zone id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesZones")]
    public class EmployeeZoneDto
    {
        /// <summary>
        /// The row has its own Guid key, separate from the employee and zone pair.
        /// </summary>
        [Key]
        public Guid IdEmployeesZones { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdZones { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
