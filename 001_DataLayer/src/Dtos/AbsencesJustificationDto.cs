/*
 * Maps a row of the AbsencesJustification table, holding one attached file as a name plus its raw
 * content, linked to an absence and an employee by Guid columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AbsencesJustification")]
    public class AbsencesJustificationDto
    {
        [Key]
        public Guid IdAbsencesJustification { get; set; }
        public Guid IdAbsences { get; set; }
        public Guid IdEmployees { get; set; }
        public string JustificationName { get; set; }
        /// <summary>
        /// The file's entire content sits in this single array.
        /// </summary>
        public byte[] JustificationBytes { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
