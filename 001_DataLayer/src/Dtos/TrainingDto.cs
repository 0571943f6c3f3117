/*
 * Maps the Training table: each row names a training, links IdEmployee by Guid, and stores
 * DateTraining and NumberOfHours. NumberOfHours is an int, so fractional hours cannot be held.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Training")]
    public class TrainingDto
    {
        [Key]
        public Guid IdTraining { get; set; }
        public Guid IdEmployee { get; set; }
        public string Name { get; set; }
        public DateTime DateTraining { get; set; }
        public int NumberOfHours { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
