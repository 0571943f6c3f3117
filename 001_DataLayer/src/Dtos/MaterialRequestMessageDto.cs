/*
 * Maps MaterialRequestMessages, whose rows point to a material request through IdMaterialRequest
 * and carry no other mapped data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MaterialRequestMessages")]
    public class MaterialRequestMessageDto
    {
        [Key]
        public Guid IdMaterialRequestMessages { get; set; }
        public Guid IdMaterialRequest { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
