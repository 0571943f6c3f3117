/*
 * Enums shared by the data layer: where a movement comes from, the kinds of error, and the filters
 * for counting absences and for approval state. Their numbers follow C# rules, so each member's
 * value is fixed by its position or its explicit assignment.
 */
namespace time.track.utils.Enums
{
    /// <summary>
    /// Where a movement comes from.
    /// </summary>
    public enum MovementSource
    {
        /// <summary>
        /// Every source has an explicit number, so reordering or inserting members keeps the
        /// existing values, such as APP staying 3.
        /// </summary>
        Device = 0,
        Portal = 1,
        PortalRequest = 2,
        APP = 3,
        APPOffline = 4,
        AutomaticInsAndOuts = 5,
        CheckOutAutomatically = 6
    }

    /// <summary>
    /// Only Error is numbered, and each later member is one more than the one before:
    /// EmployeeNotFound is 1, UserNotFound 2 and CannotSelectMoreThanOneDayToEditVacation 36.
    /// Adding a member in the middle shifts every member after it.
    /// </summary>
    public enum ErrorType
    {
        Error = 0,
        EmployeeNotFound,
        UserNotFound,
        UserNotInPortal,
        CoordinatesNotValid,
        InvalidZone,
        InvalidZoneHour,
        LockedDay,
        EmployeeDisabled,
        EmployeeIdentityTicketDateSurpassed,
        EmployeeInvalidAptitudeExams,
        EmployeeA1DateSurpassed,
        ExistMovementWithinGracePeriod,
        TaskNotFound,
        TaskNotInZone,
        PortalMovementNotPermitted,
        MobileMovementNotPermitted,
        NeedToBeInZoneForMovimentsBeAccepted,
        NotPermittedOfflineMovements,
        ReasonForAbsenceNotFound,
        CannotSelectMoreThanOneDayToEditAbsence,
        ThereAlreadyAreAbsencesInSelectedPeriodOfTime,
        ExistHolidaysInSelectedPeriod,
        ReasonContingentLimitExceeded,
        ValidatedDayItIsNotPossibleToMakeChanges,
        TheEmployeeHasNoDefinedWorkSchedule,
        CannotSelectMoreDaysThanTheDaysYouHaveAvailable,
        AbsenceMinimumDurationNotMet,
        AbsenceMaxDurationExceeded,
        AbsenceMinimumMinutesNotMet,
        AbsenceMaxMinutesExceeded,
        ThereAreAlreadyHolidaysInThisTimePeriod,
        ThereAreAlreadyScheduledVacationDaysForAnotherEmployeeInTheSameDepartment,
        HalfDayVacations,
        ThereAreNotEnoughDaysAvailable,
        VactionsDaysNotAllowed,
        CannotSelectMoreThanOneDayToEditVacation
    }

    /// <summary>
    /// Which absences to count by their reason's countAbsenteeism flag.
    /// </summary>
    public enum CountAbsenteeismOption
    {
        /// <summary>
        /// AllAbsences is 0, so default(CountAbsenteeismOption) and any field of this type left
        /// unset select all absences.
        /// </summary>
        AllAbsences = 0,
        OnlyMeetsReq = 1,
        NoMeetsReq = 2
    }

    /// <summary>
    /// Which absences to take by their approval (approved and approvedBySuperior); any other value takes all,
    /// as the approvedFilter of GetVacationListDto.
    /// </summary>
    public enum ApprovedFilter
    {
        /// <summary>
        /// There is no 0 member, so default(ApprovedFilter) is 0 and falls in the take-all case, as
        /// does a cast value like 3.
        /// </summary>
        JustApproved = 1,
        JustNotApproved = 2
    }
}
