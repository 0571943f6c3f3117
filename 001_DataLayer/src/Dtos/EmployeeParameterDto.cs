/*
 * Maps one EmployeesParameters row: a Name and Value string pair belonging to an employee
 * (IdEmployees). Values are kept as text, so any numeric or boolean meaning must be parsed by the
 * reader.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesParameters")]
    public class EmployeeParameterDto
    {
        [Key]
        public Guid IdEmployeesParameters { get; set; }
        public Guid IdEmployees { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
