/*
 * Maps one EmployeesScalesServices row, which links an employee (IdEmployees) to a scales-services
 * record from a non-nullable StartDate. The link property is spelled Id_ScalesServices, with an
 * underscore, unlike its siblings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesScalesServices")]
    public class EmployeeScaleServiceDto
    {
        [Key]
        public Guid IdEmployeesScalesServices { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid Id_ScalesServices { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
