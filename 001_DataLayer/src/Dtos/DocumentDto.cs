/*
 * Maps one Documents row, which ties a named file Path to an employee (IdEmployee) and to a
 * document type (IdDocumentsType) under its own [Key] Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Documents")]
    public class DocumentDto
    {
        [Key]
        public Guid IdDocuments { get; set; }
        /// <summary>
        /// The two link ids are non-nullable Guids, so an unset one reads Guid.Empty rather than
        /// null.
        /// </summary>
        public Guid IdEmployee { get; set; }
        public Guid IdDocumentsType { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Unlike the link ids, ExpirationDate may be left null.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
