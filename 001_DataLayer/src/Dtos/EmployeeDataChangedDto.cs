/*
 * Maps one EmployeesDataChanged row for an employee (IdEmployees) and a user (IdUsers). It records
 * the Name of a changed field, with its new Value and OldValue as strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesDataChanged")]
    public class EmployeeDataChangedDto
    {
        [Key]
        public Guid IdEmployeesDataChanged { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdUsers { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        /// <summary>
        /// Approved is a plain bool, so a new instance starts unapproved (false) until it is set.
        /// </summary>
        public bool Approved { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
