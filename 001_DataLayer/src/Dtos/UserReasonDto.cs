/*
 * Maps the UsersReasons table, each row linking an IdUsers Guid to an IdReasons Guid under its own
 * IdUsersReasons key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersReasons")]
    public class UserReasonDto
    {
        [Key]
        public Guid IdUsersReasons { get; set; }
        public Guid IdUsers { get; set; }
        public Guid IdReasons { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
