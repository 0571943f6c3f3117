/*
 * Maps one EmployeesMonthBalance row, which ties an employee to a Month and Year under its own
 * [Key] Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesMonthBalance")]
    public class EmployeeMonthBalanceDto
    {
        [Key]
        public Guid IdEmployeesMonthBalance { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// Month and Year are plain ints with no range check here, so out-of-range values such as
        /// Month 13 are not rejected by this class.
        /// </summary>
        public int Month { get; set; }
        public int Year { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
