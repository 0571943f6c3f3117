/*
 * A warning row with a title and a required publish date; IdEmployees is nullable, so a warning
 * can exist without being tied to one employee.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Warnings")]
    public class WarningDto
    {
        [Key]
        public Guid IdWarnings { get; set; }
        public Guid? IdEmployees { get; set; }
        public string Title { get; set; }
        public DateTime PublishDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
