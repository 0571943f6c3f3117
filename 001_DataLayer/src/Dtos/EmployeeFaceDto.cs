/*
 * Maps one EmployeesFace row, which links an employee (IdEmployees) to a face record (IdFace)
 * under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesFace")]
    public class EmployeeFaceDto
    {
        [Key]
        public Guid IdEmployeesFace { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdFace { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
