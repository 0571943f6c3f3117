/*
 * Maps the SchedulesSequences table to a class that holds just a Guid primary key and three
 * nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SchedulesSequences")]
    public class ScheduleSequenceDto
    {
        [Key]
        public Guid IdSchedulesSequences { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
