using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Contingent")]
    public class ContingentDto
    {
        [Key]
        public Guid IdContingent { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Whether its values count days of absence (true) or minutes of absence (false).
        /// </summary>
        public bool InDays { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
