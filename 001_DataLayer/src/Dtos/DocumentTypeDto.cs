/*
 * Maps one DocumentsType row. Unlike the sibling DTOs, its [Key] property is named plain Id, so
 * code that looks the key up by name must use Id here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("DocumentsType")]
    public class DocumentTypeDto
    {
        [Key]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
