/*
 * Maps one EmployeesSalary row, which records a salary Value of a given salary type (IdSalaryType)
 * for an employee on a Date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesSalary")]
    public class EmployeeSalaryDto
    {
        [Key]
        public Guid IdEmployeesSalary { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdSalaryType { get; set; }
        /// <summary>
        /// Value is a double, so amounts are binary floating point and may not hold decimal
        /// fractions exactly.
        /// </summary>
        public double Value { get; set; }
        public DateTime Date { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
