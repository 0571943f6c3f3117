/*
 * Maps the ChatConversationParticipants table, where each row links an employee to a conversation
 * with an admin flag and a join date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ChatConversationParticipants")]
    public class ChatConversationParticipantDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdChatConversations { get; set; }
        public Guid IdEmployee { get; set; }
        public bool IsAdmin { get; set; }
        public DateTime JoinDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// NotMapped, so the name never comes from this table and stays null unless set in memory.
        /// </summary>
        [NotMapped]
        public string ParticipantName { get; set; }
    }
}
