/*
 * Maps the CloudCountries table, whose only column is an integer primary key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CloudCountries")]
    public class CloudCountryDto
    {
        [Key]
        public int Id { get; set; }
    }
}
