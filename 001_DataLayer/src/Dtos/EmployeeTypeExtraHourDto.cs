/*
 * Maps one EmployeesTypeExtraHours row, which attaches a Code string to an employee (IdEmployees)
 * under its own [Key] Guid, with nullable created, updated and deleted times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesTypeExtraHours")]
    public class EmployeeTypeExtraHourDto
    {
        [Key]
        public Guid IdEmployeesTypeExtraHours { get; set; }
        public Guid IdEmployees { get; set; }
        public string Code { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
