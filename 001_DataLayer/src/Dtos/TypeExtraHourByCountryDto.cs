/*
 * Maps the TypeExtraHoursByCountry table, pairing a Guid key with a non-nullable IdCountry Guid
 * and a string Code, plus three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TypeExtraHoursByCountry")]
    public class TypeExtraHourByCountryDto
    {
        [Key]
        public Guid IdTypeExtraHoursByCountry { get; set; }
        public Guid IdCountry { get; set; }
        public string Code { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
