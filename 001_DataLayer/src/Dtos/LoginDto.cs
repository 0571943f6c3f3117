/*
 * Maps the Logins table with an int key, unlike the Guid keys used by the other DTOs here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Logins")]
    public class LoginDto
    {
        [Key]
        public int Id { get; set; }
    }
}
