/*
 * Maps one EmployeesProofOfLife row for an employee (IdEmployees), under its own [Key] Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    // The columns the proof-of-life dashboard reads (status, dateProofOfLife, dateNextProofOfLife, notes).
    [Table("EmployeesProofOfLife")]
    public class EmployeeProofOfLifeDto
    {
        [Key]
        public Guid IdEmployeesProofOfLife { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// Status is a plain int with no enum or range check here. Both proof-of-life dates and the
        /// Notes may be null.
        /// </summary>
        public int Status { get; set; }
        public DateTime? DateProofOfLife { get; set; }
        public DateTime? DateNextProofOfLife { get; set; }
        public string Notes { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
