/*
 * Maps the AuthenticationPathDevices table, where each row points to an AuthenticationPath row
 * through IdAuthenticationPath and carries an integer OrderPath along with nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AuthenticationPathDevices")]
    public class AuthenticationPathDeviceDto
    {
        [Key]
        public Guid IdAuthenticationPathDevices { get; set; }
        public Guid IdAuthenticationPath { get; set; }
        public int OrderPath { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
