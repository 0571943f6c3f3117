/*
 * Maps the VisitorAlert table, carrying only the IdVisitorAlert Guid primary key and three
 * nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorAlert")]
    public class VisitorAlertDto
    {
        [Key]
        public Guid IdVisitorAlert { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
