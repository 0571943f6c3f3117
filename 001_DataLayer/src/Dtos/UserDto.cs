/*
 * Maps the Users table, holding login names, a Password string, a non-nullable IdEmployees Guid,
 * an optional IdVisitors Guid and approval settings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Users")]
    public class UserDto
    {
        [Key]
        public Guid IdUsers { get; set; }
        public string Username { get; set; }
        public string UsernameAD { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid? IdVisitors { get; set; }
        public bool Active { get; set; }
        public bool AutomaticApproval { get; set; }
        public int AdminApproval { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// AdminApprovalBool is computed from the int column: only the value 1 gives true, so 0, 2
        /// or any other number reads as false.
        /// </summary>
        public bool AdminApprovalBool => AdminApproval == 1;
    }
}
