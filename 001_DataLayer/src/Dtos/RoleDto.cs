/*
 * Maps the Roles table to a class holding a Name, an int OnlyIsData column and timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Roles")]
    public class RoleDto
    {
        [Key]
        public Guid IdRoles { get; set; }
        public string Name { get; set; }
        public int OnlyIsData { get; set; }
        /// <summary>
        /// Computed, not stored: it is true only when OnlyIsData equals 1, so 0, 2 or any other
        /// value gives false.
        /// </summary>
        public bool OnlyIsDataBool => OnlyIsData == 1;
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Excluded from table mapping, so IsAdmin exists only in memory and must be set by code.
        /// </summary>
        [NotMapped]
        public bool IsAdmin { get; set; }
    }
}
