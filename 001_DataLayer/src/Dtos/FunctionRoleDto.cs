/*
 * Maps FunctionsRoles, a link table in which each row pairs one function id with one role id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("FunctionsRoles")]
    public class FunctionRoleDto
    {
        [Key]
        public Guid IdFunctionsRoles { get; set; }
        /// <summary>
        /// Both ids are non-nullable, so every row names a function and a role.
        /// </summary>
        public Guid IdFunctions { get; set; }
        public Guid IdRoles { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
