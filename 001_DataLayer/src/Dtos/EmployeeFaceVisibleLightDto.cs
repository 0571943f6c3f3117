/*
 * Maps one EmployeesFaceVisibleLight row, which links an employee (IdEmployees) to a visible-light
 * face record (IdFaceVisibleLight). The row has its own [Key] Guid and three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesFaceVisibleLight")]
    public class EmployeeFaceVisibleLightDto
    {
        [Key]
        public Guid IdEmployeesFaceVisibleLight { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdFaceVisibleLight { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
