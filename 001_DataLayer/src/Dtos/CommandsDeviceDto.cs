/*
 * Maps the CommandsDevices table, where each row is a command for the device IdDevices together
 * with a Done flag that is false by default.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CommandsDevices")]
    public class CommandsDeviceDto
    {
        [Key]
        public Guid IdCommandsDevices { get; set; }
        public Guid IdDevices { get; set; }
        public bool Done { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
