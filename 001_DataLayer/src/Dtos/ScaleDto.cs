/*
 * Maps the Scale table. Each row ties an employee and a non-nullable Date to a scale service and a
 * schedule, all through non-nullable Guids under the row's own key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Scale")]
    public class ScaleDto
    {
        [Key]
        public Guid IdScale { get; set; }
        public Guid IdEmployees { get; set; }
        public DateTime Date { get; set; }
        public Guid Id_ScalesServices { get; set; }
        public Guid IdSchedules { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
