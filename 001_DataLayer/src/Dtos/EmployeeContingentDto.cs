/*
 * Maps one EmployeesContingent row, which assigns a contingent (IdContingent) to an employee
 * (IdEmployees) from a non-nullable StartDate. The row has its own [Key] Guid and nullable
 * timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesContingent")]
    public class EmployeeContingentDto
    {
        [Key]
        public Guid IdEmployeesContingent { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdContingent { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
