/*
 * Maps the Profile table to a class that holds a Name and an AvailableToAllDepartments flag,
 * beside a Guid key and three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Profile")]
    public class ProfileDto
    {
        [Key]
        public Guid IdProfile { get; set; }
        public string Name { get; set; }
        public bool AvailableToAllDepartments { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
