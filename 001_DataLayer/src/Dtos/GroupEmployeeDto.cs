/*
 * Maps GroupsEmployees, a link table in which each row puts one employee id into one group id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("GroupsEmployees")]
    public class GroupEmployeeDto
    {
        [Key]
        public Guid IdGroupsEmployees { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// Non-nullable, so every link row names a group.
        /// </summary>
        public Guid IdGroups { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
