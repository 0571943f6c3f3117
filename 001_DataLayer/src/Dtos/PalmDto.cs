/*
 * Maps the Palm table. Beside its own Guid key, each row carries a non-nullable IdEmployees Guid,
 * so every row holds an employee reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Palm")]
    public class PalmDto
    {
        [Key]
        public Guid IdPalm { get; set; }
        public Guid IdEmployees { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
