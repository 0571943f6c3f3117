/*
 * Maps the TaskManagement table with a Code, a Name and IdParent; IdParent is a nullable Guid, so
 * a row can carry a parent reference or none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TaskManagement")]
    public class TaskManagementDto
    {
        [Key]
        public Guid IdTaskManagement { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Guid? IdParent { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
