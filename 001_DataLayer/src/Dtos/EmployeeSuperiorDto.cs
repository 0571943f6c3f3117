/*
 * Maps one EmployeeSuperior row, which relates an employee (IdEmployees) to another employee
 * (IdEmployeesSuperior) at a numeric Level with a TypeOfLevel string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeSuperior")]
    public class EmployeeSuperiorDto
    {
        [Key]
        public Guid IdEmployeeSuperior { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdEmployeesSuperior { get; set; }
        /// <summary>
        /// Level is a plain int with no range enforced here, so values such as 0 or negative
        /// numbers are accepted.
        /// </summary>
        public int Level { get; set; }
        public string TypeOfLevel { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
