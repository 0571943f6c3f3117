/*
 * Maps a row of the AiSchedules table: a Guid key, the Guid of one employee, a required date, and
 * nullable creation, update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AiSchedules")]
    public class AiScheduleDto
    {
        [Key]
        public Guid IdAiSchedules { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
