/*
 * Maps the RfidCards table. The card Number is stored as a string, not an int, beside a Guid key
 * and three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("RfidCards")]
    public class RfidCardDto
    {
        [Key]
        public Guid IdRfidCards { get; set; }
        public string Number { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
