/*
 * Pairs a UserDto with a RoleDto; it carries no Table attribute.
 */
namespace time.track.logic.Dtos
{
    public class UserWithRoleDto
    {
        public UserDto User { get; set; }
        public RoleDto Role { get; set; }
    }
}
