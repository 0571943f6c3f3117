/*
 * Maps one EmployeeContract row, which links an employee to a contract (IdContract) over a period.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeContract")]
    public class EmployeeContractDto
    {
        [Key]
        public Guid IdEmployeeContract { get; set; }
        public Guid IdEmployee { get; set; }
        public Guid IdContract { get; set; }
        /// <summary>
        /// StartDate cannot be null, but EndDate can, so a period may be stored without an end.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
