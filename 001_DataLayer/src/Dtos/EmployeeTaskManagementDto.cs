/*
 * Maps one EmployeesTaskManagement row, which links an employee (IdEmployees) to a task management
 * record (IdTaskManagement) under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesTaskManagement")]
    public class EmployeeTaskManagementDto
    {
        [Key]
        public Guid IdEmployeesTaskManagement { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdTaskManagement { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
