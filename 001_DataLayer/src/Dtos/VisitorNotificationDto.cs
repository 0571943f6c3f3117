/*
 * Maps the VisitorNotifications table via data annotations, with only a Guid primary key and three
 * nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorNotifications")]
    public class VisitorNotificationDto
    {
        [Key]
        public Guid IdVisitorNotifications { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
