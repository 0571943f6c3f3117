/*
 * Maps the ConstructionDevice table, holding only a Guid primary key and nullable creation, update
 * and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ConstructionDevice")]
    public class ConstructionDeviceDto
    {
        [Key]
        public Guid IdConstructionDevice { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
