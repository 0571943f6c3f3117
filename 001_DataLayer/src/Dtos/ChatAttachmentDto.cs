/*
 * Maps the ChatAttachments table, storing the name, type, size and full content of a file attached
 * to a chat message identified by IdChatMessages.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ChatAttachments")]
    public class ChatAttachmentDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdChatMessages { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The file content is kept in the row itself as a byte array, and FileSize is an int.
        /// </summary>
        public byte[] FileBytes { get; set; }
        public int FileSize { get; set; }
        public string FileType { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
