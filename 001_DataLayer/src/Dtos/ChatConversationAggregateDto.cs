/*
 * Groups a conversation with its last message and three employee records so they can travel
 * together; it has no Table attribute.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ChatConversationAggregateDto
    {
        public ChatConversationDto ChatConversation { get; set; }
        public ChatMessageDto LastChatMessage { get; set; }
        public EmployeeDto EmployeeWhoCreated { get; set; }
        public EmployeeDto EmployeeWhoSendLastMessage { get; set; }
        public EmployeeDto EmployeeOther { get; set; }
    }
}
