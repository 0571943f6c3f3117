/*
 * Maps the SportTeamClassesSportClasses table; besides its own Guid key it stores
 * IdSportTeamClasses, a non-nullable Guid that holds Guid.Empty when never set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SportTeamClassesSportClasses")]
    public class SportTeamClassSportClassDto
    {
        [Key]
        public Guid IdSportTeamClassesSportClasses { get; set; }
        public Guid IdSportTeamClasses { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
