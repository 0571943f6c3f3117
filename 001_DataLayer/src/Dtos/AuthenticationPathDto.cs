/*
 * Maps the AuthenticationPath table, holding only a Guid primary key and nullable creation, update
 * and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AuthenticationPath")]
    public class AuthenticationPathDto
    {
        [Key]
        public Guid IdAuthenticationPath { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
