/*
 * Maps the AlertsEmailTemplate table, where each row has a Guid primary key, a name, and nullable
 * creation, update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AlertsEmailTemplate")]
    public class AlertsEmailTemplateDto
    {
        [Key]
        public Guid IdAlertsEmailTemplate { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
