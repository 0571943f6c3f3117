/*
 * Maps one EmployeesAutomaticInsOuts row for an employee: an Active flag, a BeginDate to EndDate
 * span, a Time value and a LastRun.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesAutomaticInsOuts")]
    public class EmployeeAutomaticInOutDto
    {
        [Key]
        public Guid IdEmployeesAutomaticInsOuts { get; set; }
        public Guid IdEmployee { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// BeginDate, EndDate and Time are non-nullable, so unset ones read DateTime.MinValue.
        /// LastRun instead stays null until it is set.
        /// </summary>
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime Time { get; set; }
        public DateTime? LastRun { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
