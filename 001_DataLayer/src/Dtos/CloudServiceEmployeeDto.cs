/*
 * Maps the CloudServiceEmployees table, where each row references a CloudService row through
 * IdCloudService and carries nullable creation, update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CloudServiceEmployees")]
    public class CloudServiceEmployeeDto
    {
        [Key]
        public Guid IdCloudServiceEmployees { get; set; }
        public Guid IdCloudService { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
