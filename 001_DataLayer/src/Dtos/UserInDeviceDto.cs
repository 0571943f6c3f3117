using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersInDevice")]
    public class UserInDeviceDto
    {
        // Key column "id" beside the Id_ columns; no given SQL names it.
        [Key]
        public Guid Id { get; set; }
        public Guid Id_Employees { get; set; }
        public Guid Id_Device { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
