/*
 * Maps one EmployeesFingerPrint row, which links an employee (IdEmployees) to a fingerprint record
 * (IdFingerPrint) under its own [Key] Guid, with nullable created, updated and deleted times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesFingerPrint")]
    public class EmployeeFingerPrintDto
    {
        [Key]
        public Guid IdEmployeesFingerPrint { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdFingerPrint { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
