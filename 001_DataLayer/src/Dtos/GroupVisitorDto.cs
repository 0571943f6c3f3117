/*
 * Maps GroupsVisitors, a link table in which each row places one visitor id in one group id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("GroupsVisitors")]
    public class GroupVisitorDto
    {
        [Key]
        public Guid IdGroupsVisitors { get; set; }
        /// <summary>
        /// Visitors are referred to by their own id, not by an employee id as in GroupEmployeeDto.
        /// </summary>
        public Guid IdVisitors { get; set; }
        public Guid IdGroups { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
