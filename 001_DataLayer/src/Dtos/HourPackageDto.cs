/*
 * Maps HoursPackage, an integer Balance for one employee, stored with a Date and with separate
 * Year and Month columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("HoursPackage")]
    public class HourPackageDto
    {
        [Key]
        public Guid IdHoursPackage { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Year and Month are columns of their own beside Date, and nothing in this class keeps
        /// them in step with it.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        public int Balance { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
