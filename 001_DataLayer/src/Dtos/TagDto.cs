/*
 * Maps the Tag table: each row has a Guid key, an IdEmployees Guid and a Number kept as a string,
 * plus nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Tag")]
    public class TagDto
    {
        [Key]
        public Guid IdTag { get; set; }
        public Guid IdEmployees { get; set; }
        public string Number { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
