/*
 * Maps one EmployeeCareerFunction row, which links an employee to a career function from a
 * StartDate. There is no end date, and an unset StartDate reads DateTime.MinValue because it is
 * non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeCareerFunction")]
    public class EmployeeCareerFunctionDto
    {
        [Key]
        public Guid IdEmployeeCareerFunction { get; set; }
        public Guid IdEmployee { get; set; }
        public Guid IdCareerFunction { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
