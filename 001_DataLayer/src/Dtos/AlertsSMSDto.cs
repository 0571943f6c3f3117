/*
 * Maps the AlertsSMS table, holding the number and message text of a text message linked by
 * IdEmployeesAlerts to an employee alert record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AlertsSMS")]
    public class AlertsSMSDto
    {
        [Key]
        public Guid IdAlertsSMS { get; set; }
        public Guid IdEmployeesAlerts { get; set; }
        public string NumberToSend { get; set; }
        public string MessageToSend { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no send time.
        /// </summary>
        public DateTime? DateSend { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
