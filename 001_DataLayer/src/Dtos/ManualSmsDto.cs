/*
 * Maps ManualSMS, with a nullable DateSend, so a row can exist before any send date is recorded.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ManualSMS")]
    public class ManualSmsDto
    {
        [Key]
        public Guid IdManualSMS { get; set; }
        public DateTime? DateSend { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
