/*
 * Maps MaterialRequest, an employee id with an integer Status that has no enum attached here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MaterialRequest")]
    public class MaterialRequestDto
    {
        [Key]
        public Guid IdMaterialRequest { get; set; }
        public Guid IdEmployees { get; set; }
        public int Status { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
