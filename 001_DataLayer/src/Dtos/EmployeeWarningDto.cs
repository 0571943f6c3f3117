/*
 * Maps one EmployeeWarnings row, which links an employee (IdEmployees) to a warning (IdWarnings)
 * and tracks whether it was read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeWarnings")]
    public class EmployeeWarningDto
    {
        [Key]
        public Guid IdEmployeeWarnings { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdWarnings { get; set; }
        /// <summary>
        /// Readed is a plain bool and DateReaded is separately nullable, so nothing here keeps the
        /// two consistent; a row can be marked read with no date.
        /// </summary>
        public bool Readed { get; set; }
        public DateTime? DateReaded { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
