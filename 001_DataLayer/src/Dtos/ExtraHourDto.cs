/*
 * Maps ExtraHours, where each row holds an employee id and a date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ExtraHours")]
    public class ExtraHourDto
    {
        [Key]
        public Guid IdExtraHours { get; set; }
        public Guid IdEmployees { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Nullable, so a row can exist before any processing date is set.
        /// </summary>
        public DateTime? DateOfProccess { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
