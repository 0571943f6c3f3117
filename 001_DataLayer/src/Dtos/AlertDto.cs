/*
 * Maps a row of the Alerts table for one alert of the type named by IdAlertType. Separate flags
 * turn email and SMS sending on or off for employees and for a superior, and each of these
 * audiences has its own subject and body templates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Alerts")]
    public class AlertDto
    {
        [Key]
        public Guid IdAlerts { get; set; }
        public string Name { get; set; }
        public Guid IdAlertType { get; set; }
        public bool Active { get; set; }
        public bool SendToEmployees { get; set; }
        public bool SendToEmployeesSMS { get; set; }
        /// <summary>
        /// Templates are stored as plain strings, and this class does no substitution on them.
        /// </summary>
        public string EmployeesSubjectTemplate { get; set; }
        public string EmployeesBodyTemplate { get; set; }
        public bool SendToSuperior { get; set; }
        public bool SendToSuperiorSMS { get; set; }
        public string SuperiorSubjectTemplate { get; set; }
        public string SuperiorBodyTemplate { get; set; }
        /// <summary>
        /// These two are single strings rather than lists.
        /// </summary>
        public string SendToSpecificEmail { get; set; }
        public string SendToSpecificSMS { get; set; }
        public bool MergeEmailsIntoOne { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
