/*
 * Maps one Employees row. It holds numbering and department and profile links, contact and
 * identity fields, birth, join and exit dates, and address and country references, where each
 * optional reference is a nullable Guid. The read-only *Decrypt properties at the end pass stored
 * contact fields and the identity ticket date through time.track.utils.Crypto.Decrypt on every
 * read, so no decrypted value is kept on the object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace time.track.logic.Dtos
{
    [Table("Employees")]
    public class EmployeeDto
    {
        [Key]
        public Guid IdEmployees { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public Guid IdDepartment { get; set; }
        public bool Enable { get; set; }
        public int TypeOfApproval { get; set; }
        public int DeviceNumber { get; set; }
        public string RhEmployeeNumber { get; set; }
        public int AllowAllZones { get; set; }
        public int AllowAllTasks { get; set; }
        public DateTime? A1 { get; set; }
        public string CompanyEmail { get; set; }
        public string PersonalEmail { get; set; }
        public string CompanyMobilePhone { get; set; }
        public string PersonalMobilePhone { get; set; }
        public string PersonalHousePhone { get; set; }
        public string IdentityTicket { get; set; }
        /// <summary>
        /// This value is kept as a string rather than a DateTime, because only
        /// IdentityTicketDateDecrypt below turns it into a date.
        /// </summary>
        public string IdentityTicketDate { get; set; }
        public Guid? IdentityTicketCity { get; set; }
        public string FiscalNumber { get; set; }
        public string SocialSecurity { get; set; }
        public int Gender { get; set; }
        public int MaritalStatus { get; set; }
        public DateTime? DateBirth { get; set; }
        public DateTime? JoinDate { get; set; }
        public DateTime? ExitDate { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public Guid? City { get; set; }
        public Guid? Country { get; set; }
        public Guid? Nationality { get; set; }
        public Guid? PassportCountry { get; set; }
        public Guid? IdAcademicDegree { get; set; }
        public Guid? IdProfile { get; set; }
        public string Password { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Each of these five properties is computed on every get from the matching stored field
        /// and has no setter. Changing an email or phone therefore means assigning the stored
        /// property, such as CompanyEmail, itself.
        /// </summary>
        public string CompanyEmailDecrypt => time.track.utils.Crypto.Decrypt(CompanyEmail);
        public string PersonalEmailDecrypt => time.track.utils.Crypto.Decrypt(PersonalEmail);
        public string CompanyMobilePhoneDecrypt => time.track.utils.Crypto.Decrypt(CompanyMobilePhone);
        public string PersonalMobilePhoneDecrypt => time.track.utils.Crypto.Decrypt(PersonalMobilePhone);
        public string PersonalHousePhoneDecrypt => time.track.utils.Crypto.Decrypt(PersonalHousePhone);

        // The stored date is encrypted text; null when it is empty or not a date.
        public DateTime? IdentityTicketDateDecrypt => DateTime.TryParse(time.track.utils.Crypto.Decrypt(IdentityTicketDate), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
    }
}
