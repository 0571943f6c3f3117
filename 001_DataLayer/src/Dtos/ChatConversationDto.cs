/*
 * Maps the ChatConversations table, recording the creating employee, a name, a group flag and the
 * time of the last message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ChatConversations")]
    public class ChatConversationDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdEmployeeWhoCreated { get; set; }
        public string Name { get; set; }
        public bool IsGroup { get; set; }
        public DateTime LastMessageAt { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// NotMapped, so the count is never stored and must be set in memory by whatever loads the
        /// conversation.
        /// </summary>
        [NotMapped]
        public int UnreadCount { get; set; }
    }
}
