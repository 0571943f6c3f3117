/*
 * Maps the VacationsType table, whose rows hold a Guid key and a VacationsDescription string
 * beside three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VacationsType")]
    public class VacationTypeDto
    {
        [Key]
        public Guid IdVacationsType { get; set; }
        public string VacationsDescription { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
