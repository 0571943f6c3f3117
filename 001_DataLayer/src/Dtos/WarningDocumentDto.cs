/*
 * A document attached to one warning: IdWarnings points at its Warnings row and DocumentName names
 * the file, while DeletedAt set hides the document from Get and GetAll.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WarningsDocuments")]
    public class WarningDocumentDto
    {
        [Key]
        public Guid IdWarningsDocuments { get; set; }
        public Guid IdWarnings { get; set; }
        public string DocumentName { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
