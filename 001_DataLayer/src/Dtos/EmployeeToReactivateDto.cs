/*
 * Maps one EmployeeToReactivate row, whose only property is its [Key] Guid identifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeToReactivate")]
    public class EmployeeToReactivateDto
    {
        [Key]
        public Guid IdEmployeeToReactivate { get; set; }
    }
}
