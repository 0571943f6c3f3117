using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using time.track.logic;
using time.track.utils.Enums;

namespace time.track.utils
{
    public static class SharedUtils
    {
        #region Field names

        // Key columns of the tables handed to GenericRepository.UpdateDeleteCustom
        public const string IdAbsencesFieldName = "idAbsences";
        public const string IdEmployeesFieldName = "idEmployees";
        public const string IdEmployeesBioPhotoFieldName = "idEmployeesBioPhoto";
        public const string IdEmployeesFaceFieldName = "idEmployeesFace";
        public const string IdEmployeesFingerPrintFieldName = "idEmployeesFingerPrint";
        public const string IdEmployeesPicturesFieldName = "idEmployeesPictures";
        public const string IdEmployeesRfidCardsFieldName = "idEmployeesRfidCards";
        public const string IdExtraHoursFieldName = "idExtraHours";
        public const string IdFunctionsRolesFieldName = "idFunctionsRoles";
        public const string IdGroupsEmployeesFieldName = "idGroupsEmployees";
        public const string IdParametersFieldName = "idParameters";
        public const string IdUsersDepartmentFieldName = "idUsersDepartment";
        public const string IdUsersReasonsFieldName = "idUsersReasons";
        public const string IdUsersSectorsFieldName = "idUsersSectors";
        public const string IdVisitorsPicturesFieldName = "idVisitorsPictures";

        #endregion

        #region Conversions

        /// <summary>
        /// Reads a number written with a dot or a comma as decimal separator; defaultValue when empty or not a number.
        /// </summary>
        public static double GetDouble(this string value, double defaultValue = 0)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }

            double result;
            if (double.TryParse(value.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            return defaultValue;
        }

        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// MD5 of the UTF-8 text, as 32 lower-case hex digits (the form the Users table stores passwords in).
        /// </summary>
        public static string GetMd5Hash(this string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The Guids quoted and separated by commas ('guid1','guid2') for an SQL IN list; empty for an empty list.
        /// </summary>
        public static string ListGuidToStringSql(this IEnumerable<Guid> list)
        {
            return string.Join(",", list.Select(x => "'" + x + "'"));
        }

        #endregion

        #region Dates

        public static string DateTimeToString(this DateTime date, string format = "yyyy-MM-dd HH:mm:ss")
        {
            return date.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string DateTimeToStringOnlyDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The server's local time now; with withTime false, today at 00:00:00 (for comparing with date-only columns).
        /// </summary>
        public static string DateTimeNowToString(string format = "yyyy-MM-dd HH:mm:ss", bool withTime = true)
        {
            return DateTimeToString(withTime ? DateTime.Now : DateTime.Today, format);
        }

        /// <summary>
        /// The last second of the day (23:59:59), which SQL datetime literals and columns keep as is.
        /// </summary>
        public static DateTime GetEndDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddSeconds(-1);
        }

        #endregion

        #region Movements

        /// <summary>
        /// Entry of work, after a break or of extra hours; the start of a task too unless includeTaskStart is false.
        /// </summary>
        public static bool IsEntryMovement(Guid idMovimentsType, bool includeTaskStart = true)
        {
            if (idMovimentsType == Oids.idMovimentsTypeEntryWork
                || idMovimentsType == Oids.idMovimentsTypeEntryAfterBreak
                || idMovimentsType == Oids.idMovimentsTypeEntryExtraHours)
            {
                return true;
            }

            return includeTaskStart && idMovimentsType == Oids.idMovimentsTypeTaskStart;
        }

        /// <summary>
        /// A work code other than "0" (the plain time code) names a task.
        /// </summary>
        public static bool IsWorkCodeMovement(string workCode)
        {
            return !string.IsNullOrWhiteSpace(workCode) && workCode.Trim() != "0";
        }

        /// <summary>
        /// A movement asked for by hand (its date is the one given, and it goes through approval).
        /// </summary>
        public static bool IsManualMovement(MovementSource movementSource)
        {
            return movementSource == MovementSource.PortalRequest;
        }

        public static bool IsMobileMovement(MovementSource movementSource)
        {
            return movementSource == MovementSource.APP || movementSource == MovementSource.APPOffline;
        }

        /// <summary>
        /// A movement made without a connection and sent later (its date is the one given).
        /// </summary>
        public static bool IsOfflineMovement(MovementSource movementSource)
        {
            return movementSource == MovementSource.APPOffline;
        }

        #endregion

        #region Reasons

        private static readonly List<Guid> SystemFaultReasons = new List<Guid> { Oids.idReasonsSystemFault, Oids.idReasonsSystemFaultPartial };

        /// <summary>
        /// A reason that the system sets itself: a missed day, or part of a day (late entry, early exit);
        /// with onlyFullDayFault, the missed day alone.
        /// </summary>
        public static bool IsSystemFault(Guid idReasons, bool onlyFullDayFault = false)
        {
            if (onlyFullDayFault)
            {
                return idReasons == Oids.idReasonsSystemFault;
            }

            return SystemFaultReasons.Contains(idReasons);
        }

        /// <summary>
        /// The system fault reasons as an SQL IN list.
        /// </summary>
        public static string GetQuerySystemFault()
        {
            return ListGuidToStringSql(SystemFaultReasons);
        }

        #endregion
    }
}
