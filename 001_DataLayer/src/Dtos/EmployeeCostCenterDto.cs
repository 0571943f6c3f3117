/*
 * Maps one EmployeesCostCenter row, which links an employee (IdEmployees) to a cost center
 * (IdCostCenter) under its own [Key] Guid, with nullable created, updated and deleted times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesCostCenter")]
    public class EmployeeCostCenterDto
    {
        [Key]
        public Guid IdEmployeesCostCenter { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdCostCenter { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
