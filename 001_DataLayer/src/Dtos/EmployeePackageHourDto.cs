/*
 * Maps one EmployeesPackageHours row, which stores a Name and Value string pair for an employee
 * (IdEmployees) under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesPackageHours")]
    public class EmployeePackageHourDto
    {
        [Key]
        public Guid IdEmployeesPackageHours { get; set; }
        public Guid IdEmployees { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
