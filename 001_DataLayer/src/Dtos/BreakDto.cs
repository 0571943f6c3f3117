/*
 * Maps the Breaks table, where each row belongs to a schedule through IdSchedules and stores its
 * exit and entry hours. BreakType is a Guid reference, not a name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Breaks")]
    public class BreakDto
    {
        [Key]
        public Guid IdBreaks { get; set; }
        public Guid IdSchedules { get; set; }
        public Guid BreakType { get; set; }
        public DateTime ExitHour { get; set; }
        public DateTime EntryHour { get; set; }
        public bool ProccessTimeAndMovs { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// These three properties are NotMapped, so they are never read from or written to Breaks
        /// and hold only values set in memory.
        /// </summary>
        [NotMapped]
        public DateTime StartEntryHourDate { get; set; }
        [NotMapped]
        public DateTime StopExitHourDate { get; set; }
        [NotMapped]
        public TimeSpan TsDuration { get; set; }
    }
}
