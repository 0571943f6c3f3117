/*
 * Maps one EmployeesQRCode row, which stores an employee's QR image as raw ImageBytes with a
 * nullable GenerationDate, under its own [Key] Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesQRCode")]
    public class EmployeeQRCodeDto
    {
        [Key]
        public Guid IdEmployeesQRCode { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// The byte array is held by reference, so changes made through one reference are seen
        /// through any other reference to the same array.
        /// </summary>
        public byte[] ImageBytes { get; set; }
        public DateTime? GenerationDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
