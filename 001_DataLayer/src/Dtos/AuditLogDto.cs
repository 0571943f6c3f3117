/*
 * Maps the AuditLog table, where each row holds an action string and its non-nullable date but no
 * timestamp columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AuditLog")]
    public class AuditLogDto
    {
        [Key]
        public Guid IdAuditLog { get; set; }
        public string Action { get; set; }
        public DateTime ActionDate { get; set; }
    }
}
