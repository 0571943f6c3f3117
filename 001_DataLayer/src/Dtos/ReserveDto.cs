/*
 * Maps the Reserve table to a class that holds just a Guid primary key and three nullable
 * timestamps, nothing else.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Reserve")]
    public class ReserveDto
    {
        [Key]
        public Guid IdReserve { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
