/*
 * Maps the ChatMessages table, where each row holds the text Content sent by one employee into a
 * conversation, together with its SendDate.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ChatMessages")]
    public class ChatMessageDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdChatConversations { get; set; }
        public Guid IdEmployeeWhoSent { get; set; }
        public string Content { get; set; }
        public DateTime SendDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Both SenderName and WasRead are NotMapped, so they are filled in memory per reader and
        /// are never persisted with the message.
        /// </summary>
        [NotMapped]
        public string SenderName { get; set; }
        [NotMapped]
        public bool WasRead { get; set; }
    }
}
