/*
 * Maps the UsersRoles table, where a row ties one IdUsers Guid to one IdRoles Guid and is keyed by
 * IdUsersRoles.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersRoles")]
    public class UserRoleDto
    {
        [Key]
        public Guid IdUsersRoles { get; set; }
        public Guid IdUsers { get; set; }
        public Guid IdRoles { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
