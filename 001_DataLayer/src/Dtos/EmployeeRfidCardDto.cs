/*
 * Maps one EmployeesRfidCards row, which links an employee (IdEmployees) to an RFID card record
 * (IdRfidCards) under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesRfidCards")]
    public class EmployeeRfidCardDto
    {
        [Key]
        public Guid IdEmployeesRfidCards { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdRfidCards { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
