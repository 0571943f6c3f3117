/*
 * Maps one EmployeesNotAllowVacations row, which records a StartDate to EndDate span for an
 * employee (IdEmployees). Both dates are non-nullable, so unset ones read DateTime.MinValue, and
 * nothing here checks that StartDate comes before EndDate.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesNotAllowVacations")]
    public class EmployeeNotAllowVacationDto
    {
        [Key]
        public Guid IdEmployeesNotAllowVacations { get; set; }
        public Guid IdEmployees { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
