/*
 * Carries one alert email as plain settable properties: ids linking it to an employee and an
 * alert, the recipients, subject, body, attachment path and send date.
 */
using System;

namespace time.track.utils.ViewModels
{
    public class AlertEmailViewModel
    {
        public Guid IdAlertsEmail { get; set; }
        public Guid IdEmployeesAlerts { get; set; }
        public Guid IdEmployee { get; set; }
        public Guid IdAlerts { get; set; }
        public string EmailsToSend { get; set; }
        public string SubjecToSend { get; set; }
        public string BodyToSend { get; set; }
        public string AttachPath { get; set; }
        public DateTime DateSend { get; set; }
    }
}
