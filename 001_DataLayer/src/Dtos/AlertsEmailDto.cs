/*
 * Maps one row of the AlertsEmail table, holding the recipients, subject, body and attachment path
 * of an outgoing email tied by IdEmployeesAlerts to an employee alert record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AlertsEmail")]
    public class AlertsEmailDto
    {
        [Key]
        public Guid IdAlertsEmail { get; set; }
        public Guid IdEmployeesAlerts { get; set; }
        public string EmailsToSend { get; set; }
        public string SubjecToSend { get; set; }
        public string BodyToSend { get; set; }
        public string AttachPath { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no send time at all.
        /// </summary>
        public DateTime? DateSend { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
