/*
 * Maps the Plates table. Both IdEmployees and IdVisitors are nullable Guids, so a plate row may
 * have either one set, both set or neither set, beside its Plate string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Plates")]
    public class PlateDto
    {
        [Key]
        public Guid IdPlates { get; set; }
        public Guid? IdEmployees { get; set; }
        public Guid? IdVisitors { get; set; }
        public string Plate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
