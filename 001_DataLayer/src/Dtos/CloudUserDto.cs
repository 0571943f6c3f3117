/*
 * Maps the CloudUsers table, whose only column is a string primary key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CloudUsers")]
    public class CloudUserDto
    {
        [Key]
        public string Id { get; set; }
    }
}
