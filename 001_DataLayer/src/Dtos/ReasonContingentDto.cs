/*
 * Maps the ReasonsContingent table. Each row pairs one reason Guid with one contingent Guid, and
 * both are non-nullable, under its own Guid key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ReasonsContingent")]
    public class ReasonContingentDto
    {
        [Key]
        public Guid IdReasonsContingent { get; set; }
        public Guid IdReasons { get; set; }
        public Guid IdContingent { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
