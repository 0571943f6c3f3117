/*
 * Maps the SessionTokens table, which is keyed by a string Id rather than a Guid and has one
 * nullable Last_Upd timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SessionTokens")]
    public class SessionTokenDto
    {
        [Key]
        public string Id { get; set; }
        public DateTime? Last_Upd { get; set; }
    }
}
