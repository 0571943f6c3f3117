/*
 * Maps the Sectors table to a class that holds an int Number and a Name string, beside a Guid key
 * and three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Sectors")]
    public class SectorDto
    {
        [Key]
        public Guid IdSectors { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
