/*
 * Maps the TeleworkPicture table; the class holds only a Guid primary key and three nullable
 * timestamp properties, with no picture data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TeleworkPicture")]
    public class TeleworkPictureDto
    {
        [Key]
        public Guid IdTeleworkPicture { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
