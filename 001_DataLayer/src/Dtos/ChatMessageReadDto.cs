/*
 * Maps the ChatMessageReads table, where each row records that one employee read one message, with
 * ReadAt marking the time of the read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ChatMessageReads")]
    public class ChatMessageReadDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdChatMessages { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime ReadAt { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
