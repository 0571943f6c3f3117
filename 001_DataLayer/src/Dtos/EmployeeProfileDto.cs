/*
 * Maps one EmployeeProfile row, which assigns a profile (IdProfile) to an employee (IdEmployee)
 * for a DataInit to DataEnd period.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeProfile")]
    public class EmployeeProfileDto
    {
        [Key]
        public Guid IdEmployeeProfile { get; set; }
        public Guid IdEmployee { get; set; }
        public Guid IdProfile { get; set; }
        /// <summary>
        /// Both period dates are non-nullable, so unlike most end dates in these DTOs DataEnd
        /// cannot be left null.
        /// </summary>
        public DateTime DataInit { get; set; }
        public DateTime DataEnd { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
