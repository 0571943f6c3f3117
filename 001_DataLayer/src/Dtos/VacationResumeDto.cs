/*
 * Maps the VacationsResume table. For an IdEmployee and an int Year it holds the float amounts
 * Total, Used and Older, plus an OlderApproved flag and nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VacationsResume")]
    public class VacationResumeDto
    {
        [Key]
        public Guid IdVacationsResume { get; set; }
        public Guid IdEmployee { get; set; }
        public int Year { get; set; }
        public float Total { get; set; }
        public float Used { get; set; }
        public float Older { get; set; }
        public bool OlderApproved { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
