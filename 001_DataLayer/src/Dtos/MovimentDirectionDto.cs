/*
 * Maps MovimentsDirection, a Guid key and a name, which MovementDto and MovimentVisitorDto refer
 * to through IdMovimentsDirection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MovimentsDirection")]
    public class MovimentDirectionDto
    {
        [Key]
        public Guid IdMovimentsDirection { get; set; }
        public string NameMovimentsDirection { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
