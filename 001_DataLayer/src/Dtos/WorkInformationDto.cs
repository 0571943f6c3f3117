/*
 * Maps a WorkInformation row, made up only of its Guid key and timestamps, which WorkResume rows
 * point at through IdWorkInformation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WorkInformation")]
    public class WorkInformationDto
    {
        [Key]
        public Guid IdWorkInformation { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
