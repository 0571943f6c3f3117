/*
 * Maps the UsersSectors table, where each row pairs an IdUsers Guid with an IdSectors Guid under
 * the IdUsersSectors key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersSectors")]
    public class UserSectorDto
    {
        [Key]
        public Guid IdUsersSectors { get; set; }
        public Guid IdUsers { get; set; }
        public Guid IdSectors { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
