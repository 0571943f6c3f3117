using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesContingentValues")]
    public class EmployeeContingentValueDto
    {
        [Key]
        public Guid IdEmployeesContingentValues { get; set; }
        public Guid IdEmployeesContingent { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdContingent { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// The last day of the period the value counts (StartDate to EndDate, whole days).
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// The days or minutes (as the contingent counts) the employee may use in the period.
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// The days or minutes of absences with the contingent's reasons in the period.
        /// </summary>
        public int Used { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
