/*
 * Maps the CommandsDevicesType table, which is a named lookup row with a Guid primary key and
 * nullable creation, update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CommandsDevicesType")]
    public class CommandsDevicesTypeDto
    {
        [Key]
        public Guid IdCommandsDevicesType { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
