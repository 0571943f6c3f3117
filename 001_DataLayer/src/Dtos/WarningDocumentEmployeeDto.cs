/*
 * Keeps, for one employee and one warning document, whether the document was downloaded and read
 * and when, with IdWarningsDocuments and IdEmployees naming the pair.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WarningsDocumentsEmployees")]
    public class WarningDocumentEmployeeDto
    {
        // One row per employee and document, so the key is its own column, not idWarningsDocuments.
        [Key]
        public Guid IdWarningsDocumentsEmployees { get; set; }
        public Guid IdWarningsDocuments { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// Each flag has its own nullable date column, so nothing in this type stops Download or
        /// Readed from being true while its date is still null.
        /// </summary>
        public bool Download { get; set; }
        public DateTime? DateDownload { get; set; }
        public bool Readed { get; set; }
        public DateTime? DateReaded { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
