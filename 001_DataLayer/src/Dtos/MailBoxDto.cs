/*
 * Maps MailBox, a message between an employee and a superior employee, both referred to by id,
 * with its occurrence date and type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MailBox")]
    public class MailBoxDto
    {
        [Key]
        public Guid IdMailBox { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdEmployeesSuperior { get; set; }
        public DateTime OccurrenceDate { get; set; }
        /// <summary>
        /// The mailbox type is free text rather than an id or an enum.
        /// </summary>
        public string TypeMailBox { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// A plain bool, so each message is either read or unread and starts as false on a new
        /// object.
        /// </summary>
        public bool Readed { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
