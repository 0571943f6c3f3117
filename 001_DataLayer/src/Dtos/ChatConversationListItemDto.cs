/*
 * A flat, unmapped view of a conversation that carries the unread count and the last message text
 * as a string.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ChatConversationListItemDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsGroup { get; set; }
        public DateTime LastMessageAt { get; set; }
        public int UnreadCount { get; set; }
        public string LastMessage { get; set; }
    }
}
