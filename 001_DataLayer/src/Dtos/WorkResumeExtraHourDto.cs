/*
 * A WorkResumeExtraHours row hangs off one WorkResume through IdWorkResume;
 * Delete<WorkResumeExtraHourDto>(id, "IdWorkResume") would stamp every such row of that day.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WorkResumeExtraHours")]
    public class WorkResumeExtraHourDto
    {
        [Key]
        public Guid IdWorkResumeExtraHours { get; set; }
        public Guid IdWorkResume { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
