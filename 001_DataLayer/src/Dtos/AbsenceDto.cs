/*
 * Maps one row of the Absences table through data annotations: [Table] names the table, [Key]
 * makes IdAbsences the primary key, and the other properties map to columns of the same name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Absences")]
    public class AbsenceDto
    {
        [Key]
        public Guid IdAbsences { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid Reason { get; set; }
        public DateTime DateOfProccess { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
        /// <summary>
        /// The span of the absence is kept in several forms (start and end dates, hours and
        /// minutes, and a fractional day count), and this class does not check that they agree.
        /// </summary>
        public float NumberDays { get; set; }
        public string Comments { get; set; }
        public string Justify { get; set; }
        public bool Approved { get; set; }
        public bool ApprovedBySuperior { get; set; }
        public bool SetBySoftware { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// IsNew lives only on the object in memory and is never read from or written to the table.
        /// </summary>
        [NotMapped]
        public bool IsNew { get; set; }
    }
}
