/*
 * Maps the Vacations table: an employee, a TypeVacation Guid, a StartDate to EndDate span, and two
 * approval flags. NumberDays is a float, so fractional values such as 0.5 fit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Vacations")]
    public class VacationDto
    {
        [Key]
        public Guid IdVacations { get; set; }
        public Guid IdEmployees { get; set; }
        public DateTime DateOfProccess { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Guid TypeVacation { get; set; }
        public string Observations { get; set; }
        public float NumberDays { get; set; }
        public bool Approved { get; set; }
        public bool ApprovedBySuperior { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// NotMapped keeps IsNew out of the table, so it lives only in memory and reads false on a
        /// loaded row until code sets it.
        /// </summary>
        [NotMapped]
        public bool IsNew { get; set; }
    }
}
