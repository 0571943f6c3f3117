/*
 * Maps the AptitudeExamsEmployee table, linking an exam and an employee by their Guids and
 * recording the ExameDate and ExpirationDate.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AptitudeExamsEmployee")]
    public class AptitudeExamEmployeeDto
    {
        [Key]
        public Guid IdAptitudeExamsEmployee { get; set; }
        public Guid IdAptitudeExam { get; set; }
        public Guid IdEmployee { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ExameDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
