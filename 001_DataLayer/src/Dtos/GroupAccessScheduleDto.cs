/*
 * Maps GroupsAccessSchedules, where each row ties a time-zone id to a date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("GroupsAccessSchedules")]
    public class GroupAccessScheduleDto
    {
        [Key]
        public Guid IdGroupsAccessSchedules { get; set; }
        public Guid IdTimeZones { get; set; }
        /// <summary>
        /// Non-nullable, unlike the timestamp columns, so every schedule row carries a date.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
