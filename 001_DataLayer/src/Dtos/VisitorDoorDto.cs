/*
 * Maps the VisitorsDoors table; each row is keyed by IdVisitorsDoors and tied to a visitor by the
 * non-nullable IdVisitors Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorsDoors")]
    public class VisitorDoorDto
    {
        [Key]
        public Guid IdVisitorsDoors { get; set; }
        public Guid IdVisitors { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
