/*
 * Maps one EmployeeToDelete row, which holds nothing beyond its [Key] Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeToDelete")]
    public class EmployeeToDeleteDto
    {
        [Key]
        public Guid IdEmployeeToDelete { get; set; }
    }
}
