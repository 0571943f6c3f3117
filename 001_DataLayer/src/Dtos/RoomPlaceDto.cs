/*
 * Maps the RoomPlace table to a class that holds just a Guid primary key and three nullable
 * timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("RoomPlace")]
    public class RoomPlaceDto
    {
        [Key]
        public Guid IdRoomPlace { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
