/*
 * Maps a row of the Accounts table, keyed by a string Id rather than a Guid, with a state code, an
 * expiration date and a connection string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Accounts")]
    public class AccountDto
    {
        [Key]
        public string Id { get; set; }
        /// <summary>
        /// Holds an account type's string Id, matching the string key of AccountTypeDto.
        /// </summary>
        public string AccountType_id { get; set; }
        public int State { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string ConnectionString { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
