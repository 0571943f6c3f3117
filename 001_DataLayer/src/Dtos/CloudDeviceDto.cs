/*
 * Maps the CloudDevices table, whose only column is a string primary key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CloudDevices")]
    public class CloudDeviceDto
    {
        [Key]
        public string Id { get; set; }
    }
}
