/*
 * Maps the LedPanelMessage table, with only its Guid key and three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("LedPanelMessage")]
    public class LedPanelMessageDto
    {
        [Key]
        public Guid IdLedPanelMessage { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
