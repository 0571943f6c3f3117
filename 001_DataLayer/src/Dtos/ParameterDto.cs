/*
 * Maps one row of the Parameters table: a Guid key, a Name, a Value and a DefaultValue, plus
 * nullable timestamps. Value and DefaultValue are stored as text whatever the setting's type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Parameters")]
    public class ParameterDto
    {
        [Key]
        public Guid IdParameters { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string DefaultValue { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
