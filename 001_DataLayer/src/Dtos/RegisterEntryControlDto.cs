/*
 * Maps the RegisterEntryControl table to a class that holds only a Guid primary key and three
 * nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("RegisterEntryControl")]
    public class RegisterEntryControlDto
    {
        [Key]
        public Guid IdRegisterEntryControl { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
