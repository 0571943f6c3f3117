/*
 * Maps one EmployeesAlerts row, which links an employee (IdEmployees) to an alert (IdAlerts). The
 * row has its own [Key] Guid, separate from the two linked ids, plus three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesAlerts")]
    public class EmployeeAlertDto
    {
        [Key]
        public Guid IdEmployeesAlerts { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdAlerts { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
