/*
 * Row of the VisitorSports table with only its Guid key and timestamps; the [Table] name, not the
 * class name, decides which table GenericRepository queries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorSports")]
    public class VisitorSportDto
    {
        [Key]
        public Guid IdVisitorSports { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
