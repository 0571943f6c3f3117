/*
 * Maps the ScalesServicesRules table. Each rule row holds its own Guid key and a non-nullable
 * scale-service Guid, here named IdScalesServices without an underscore.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ScalesServicesRules")]
    public class ScaleServiceRuleDto
    {
        [Key]
        public Guid IdScalesServicesRules { get; set; }
        public Guid IdScalesServices { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
