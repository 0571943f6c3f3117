/*
 * Maps HoursPackageManualAdjustments, which records an employee id against a year and a month.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("HoursPackageManualAdjustments")]
    public class HourPackageManualAdjustmentDto
    {
        [Key]
        public Guid IdHoursPackageManualAdjustments { get; set; }
        /// <summary>
        /// Named IdEmployees here, while HourPackageDto and HourPackageResumeDto use IdEmployee for
        /// the same kind of id.
        /// </summary>
        public Guid IdEmployees { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
