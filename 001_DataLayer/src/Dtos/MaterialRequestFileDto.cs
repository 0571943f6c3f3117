/*
 * Maps MaterialRequestFiles, where each row attaches a file name to a material request through
 * IdMaterialRequest.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MaterialRequestFiles")]
    public class MaterialRequestFileDto
    {
        [Key]
        public Guid IdMaterialRequestFiles { get; set; }
        public Guid IdMaterialRequest { get; set; }
        /// <summary>
        /// Holds only a name, not file content.
        /// </summary>
        public string FileName { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
