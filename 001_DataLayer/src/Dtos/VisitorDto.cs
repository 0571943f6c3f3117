/*
 * Maps the Visitors table. Email, Phone and Cellphone hold strings in their stored form, and the
 * three Decrypt properties pass them through time.track.utils.Crypto.Decrypt each time they are
 * read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Visitors")]
    public class VisitorDto
    {
        [Key]
        public Guid IdVisitors { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Cellphone { get; set; }
        public bool AllowMasterAssociation { get; set; }
        public bool Master { get; set; }
        public bool Active { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// These getters call Decrypt on every access and cache nothing, so repeated reads repeat
        /// the work. What they return for a null or empty column depends on Crypto.Decrypt.
        /// </summary>
        public string EmailDecrypt => time.track.utils.Crypto.Decrypt(Email);
        public string PhoneDecrypt => time.track.utils.Crypto.Decrypt(Phone);
        public string CellphoneDecrypt => time.track.utils.Crypto.Decrypt(Cellphone);
    }
}
