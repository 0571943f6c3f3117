/*
 * Maps LprInfoReceived, which here holds only its Guid key and nullable created, updated and
 * deleted times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("LprInfoReceived")]
    public class LprInfoReceivedDto
    {
        [Key]
        public Guid IdLprInfoReceived { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
