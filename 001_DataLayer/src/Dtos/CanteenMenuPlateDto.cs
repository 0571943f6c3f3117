/*
 * Maps the CanteenMenuPlate table, holding only a Guid primary key and nullable creation, update
 * and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CanteenMenuPlate")]
    public class CanteenMenuPlateDto
    {
        [Key]
        public Guid IdCanteenMenuPlate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
