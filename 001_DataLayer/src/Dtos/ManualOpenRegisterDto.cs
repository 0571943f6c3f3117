/*
 * Maps ManualOpenRegister, which here holds only a Guid key and the three nullable timestamp
 * columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ManualOpenRegister")]
    public class ManualOpenRegisterDto
    {
        [Key]
        public Guid IdManualOpenRegister { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
