/*
 * Maps the UsersScales table, joining an IdUsers Guid with an Id_ScalesServices Guid. Unlike most
 * tables here, its key property is simply Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersScales")]
    public class UserScaleDto
    {
        // Key column "id", as DeleteUserScale names it.
        [Key]
        public Guid Id { get; set; }
        public Guid IdUsers { get; set; }
        public Guid Id_ScalesServices { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
