/*
 * Maps the UsersDevices table, where each row pairs an IdUsers Guid with an IdDevices Guid under
 * the IdUsersDevices key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersDevices")]
    public class UserDeviceDto
    {
        [Key]
        public Guid IdUsersDevices { get; set; }
        public Guid IdUsers { get; set; }
        public Guid IdDevices { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
