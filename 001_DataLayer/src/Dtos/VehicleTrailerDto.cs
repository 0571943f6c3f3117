/*
 * Maps the VehicleTrailer table through Table and Key attributes, with just its Guid key and three
 * nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VehicleTrailer")]
    public class VehicleTrailerDto
    {
        [Key]
        public Guid IdVehicleTrailer { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
