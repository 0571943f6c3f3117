/*
 * Maps the TaskManagementEmployeesOrMachinesMovements table. Both employee references are nullable
 * Guids, so either may be absent. StartDate and Done are non-nullable and read DateTime.MinValue
 * and false when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TaskManagementEmployeesOrMachinesMovements")]
    public class TaskManagementEmployeeOrMachineMovementDto
    {
        [Key]
        public Guid IdTaskManagementEmployeesOrMachinesMovements { get; set; }
        public Guid? IdEmployees { get; set; }
        public Guid? IdEmployeesThatStarted { get; set; }
        public DateTime StartDate { get; set; }
        public bool Done { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
