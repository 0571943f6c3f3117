/*
 * Maps the VacationsConfiguration table, which stores FirstYear as an int beside its Guid key;
 * FirstYear reads 0 when never set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VacationsConfiguration")]
    public class VacationConfigurationDto
    {
        [Key]
        public Guid IdVacationsConfiguration { get; set; }
        public int FirstYear { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
