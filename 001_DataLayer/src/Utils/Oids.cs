/*
 * Holds the fixed Guids of reference rows: the system employee and user, the admin role, movement,
 * alert, vacation and hour package types, and the system fault reasons, so code can name them
 * without a lookup. They are static readonly rather than const because C# allows no Guid
 * constants; each is parsed from its string once, before the class is first used.
 */
using System;

namespace time.track.logic
{
    /// <summary>
    /// Fixed ids of the reference rows that the code names (the schema inserts the same rows).
    /// </summary>
    public static class Oids
    {
        #region Employees, users and roles

        // The system's own employee, left out of employee lists and counts
        public static readonly Guid idEmployee = new Guid("ec547ec2-13ac-4cfd-9e9a-7ef90d2e904c");
        // The system's own user (employee idEmployee), used when no user is given
        public static readonly Guid idUsers = new Guid("4a4ba34f-3395-4544-843c-db227dd9c1fb");
        /// <summary>
        /// Id of the admin role; changing any value in this class breaks its match with the row the
        /// schema inserts.
        /// </summary>
        public static readonly Guid idRolesAdmin = new Guid("0fe0dd77-043b-486e-a3ac-b3a6c38c6197");

        #endregion

        #region Movement types (MovimentsType)

        /// <summary>
        /// Nine movement type ids, one per kind the names give: work entry and exit, exit for and
        /// return from a break, extra hours entry, task start and stop, and access granted or
        /// denied.
        /// </summary>
        public static readonly Guid idMovimentsTypeEntryWork = new Guid("47dbbf47-5a16-4c7b-85eb-f85f88e83cce");
        public static readonly Guid idMovimentsTypeExitForBreak = new Guid("0570cc01-35b1-4060-a64b-dc047fcb5276");
        public static readonly Guid idMovimentsTypeEntryAfterBreak = new Guid("e1129b5a-e175-4e50-8a4c-01a4f89d5a53");
        public static readonly Guid idMovimentsTypeExitWork = new Guid("15fdeb65-f005-4af2-bce3-b65007b2044a");
        public static readonly Guid idMovimentsTypeEntryExtraHours = new Guid("ed9390fd-8a05-4f68-8764-750c5ec21001");
        public static readonly Guid idMovimentsTypeTaskStart = new Guid("b6fdf1a8-78c0-4d7e-9664-88499cbcdf6b");
        public static readonly Guid idMovimentsTypeTaskStop = new Guid("0dd00db1-2bad-4306-abe8-d4021b099242");
        public static readonly Guid idMovimentsTypeAccessGranted = new Guid("36fed3ea-aede-4fa4-b826-b2e647d372b4");
        public static readonly Guid idMovimentsTypeAccessDenied = new Guid("3614a504-3664-4d9e-a615-f0093f7fd085");

        #endregion

        #region Alert types (AlertsType)

        /// <summary>
        /// Ten alert type ids: approving and marking absences, movements and vacations, unmarking
        /// vacations, employee vacation faults, and expense requests along with their approval or
        /// rejection.
        /// </summary>
        public static readonly Guid idAlertsTypeApproveAbences = new Guid("4ae7b692-c02e-4d73-8efe-98dc6d55fc6d");
        public static readonly Guid idAlertsTypeApproveMoviments = new Guid("67e53436-010b-4114-b841-17873db7f93f");
        public static readonly Guid idAlertsTypeApproveVacations = new Guid("6585a892-2a87-423c-ae81-46d9cff7e598");
        public static readonly Guid idAlertsTypeMarkAbsences = new Guid("949addc7-4635-499a-9991-3237fd9833a0");
        public static readonly Guid idAlertsTypeMarkMoviments = new Guid("304da8f8-af2c-417e-ae88-d1a7ed492270");
        public static readonly Guid idAlertsTypeMarkVacations = new Guid("5886f16d-6db3-45ba-a1f2-4602988a7f79");
        public static readonly Guid idAlertsTypeUnmarkVacations = new Guid("2ea0b28a-e601-41a8-8307-7fc9a56d3632");
        public static readonly Guid idAlertsTypeEmployeesVacationsFaults = new Guid("2cd4dd1d-1b03-41bb-82a3-70302c3a3674");
        public static readonly Guid idAlertsTypeExpensesRequest = new Guid("5ca3fac0-657c-431e-a0af-9a0e8a4ba0b5");
        public static readonly Guid idAlertsTypeExpensesApprovedRejected = new Guid("f7fc47d7-c3a0-4a4f-80eb-bd96f49406dd");

        #endregion

        #region Vacation kinds (VacationsType)

        /// <summary>
        /// Three vacation kinds, one each for a full day, a morning and an afternoon.
        /// </summary>
        public static readonly Guid idVacationsDay = new Guid("cd377df0-f2a4-43d5-94a4-08269e810df7");
        public static readonly Guid idVacationsMorning = new Guid("ddfd095c-6f90-4c0f-a031-19975e887510");
        public static readonly Guid idVacationsAfternoon = new Guid("9b1f1ec1-6713-43a7-bfdd-60831485a69a");

        #endregion

        #region Hour package kinds (TypeHourPackageReal)

        /// <summary>
        /// Two hour package kinds: one whose name marks hours counted as a package, and one whose
        /// name marks them as ignored.
        /// </summary>
        public static readonly Guid idTypeHoursPackageRealPackageHours = new Guid("fec647e4-7048-47a1-89c3-a11610e9c45b");
        public static readonly Guid idTypeHoursPackageRealIgnore = new Guid("73377209-7af9-4987-86f7-af9032b8678a");

        #endregion

        #region System fault reasons (Reasons)

        // Set by the system on a scheduled day without movements
        public static readonly Guid idReasonsSystemFault = new Guid("1e2e4b86-6f94-4d32-9535-eae7a772acea");
        // Set by the system for part of a day (late entry, early exit)
        public static readonly Guid idReasonsSystemFaultPartial = new Guid("15329310-bc35-4d88-9e71-05f92671a30d");

        #endregion
    }
}
