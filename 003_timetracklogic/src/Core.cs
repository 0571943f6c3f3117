/*
 * Decides whether an employee's clock movement may be recorded, records it, and finds the schedule
 * and geofenced zone that a movement falls in. CheckMovementToAdd is the main path. It fills in
 * defaults and runs employee, locked-day, grace-period, task, approval, permission and zone checks
 * in that order. It then hands the result to AddMovementDto and runs follow-up approval, alert and
 * recalculation steps. Zone lookup goes through GetZoneDtoByCoordinates, which tests a point
 * against circle and polygon geofences and then checks the zone's allowed hours in
 * ValidateZoneSchedule. Schedule lookup reads a dictionary that spans the day before to the day
 * after the date. All of this reads parameters, cached tables and the database through _logic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using time.track.logic.Dtos;
using System.Web.UI;
using time.track.utils.Enums;
using time.track.utils.Shared;
using time.track.logic.Resources.Localization;
using DataLayer;

namespace time.track.logic
{
    public partial class Core
    {
        /// <summary>
        /// Shared context for every method here: cached lookup tables (AuxiliarTables), the
        /// database gateway, global parameters, the logged-in employee details, and the
        /// UseCloud/ClientId pair used to prefix log lines.
        /// </summary>
        private readonly Logic _logic;
        private int idCoreSchedulesCount;

        #region Methods

        /// <summary>
        /// Guid.Parse throws a FormatException for a string that is not a GUID, so callers passing
        /// raw text get an exception rather than an empty schedule.
        /// </summary>
        public ScheduleDto GetScheduleFromDate(string idEmployees, DateTime date)
        {
            return GetScheduleFromDate(Guid.Parse(idEmployees), date);
        }

        public ScheduleDto GetScheduleFromDate(Guid idEmployees, DateTime date)
        {
            // Truncating to midnight matters because the dictionary below is keyed by day. An
            // input of 14:30 on a day becomes 00:00 of that day, so the exact-key lookup can hit.
            date = date.Date;

            // The fetch covers the previous day through the end of the next day, although only the
            // entry for date itself is returned.
            var schedules = GetSchedulesDictionary(idEmployees, date.AddDays(-1), date.AddDays(1).GetEndDay());

            if (schedules.ContainsKey(date))
            {
                return schedules[date];
            }
            else
            {
                // A day with no schedule entry yields a default ScheduleDto instead of null, so
                // callers can read its properties without a null check.
                return new ScheduleDto();
            }
        }

        /// <summary>
        /// Matches on the schedule's StartOfDay..EndOfDay window rather than the calendar day. For
        /// example, a movement at 02:00 belongs to the previous day's schedule when that schedule
        /// runs from 20:00 to 06:00 of the next day.
        /// </summary>
        public ScheduleDto GetScheduleFromMovementDate(Guid idEmployees, DateTime movementDate)
        {
            var date = movementDate.Date;

            // The previous day is loaded so that an overnight schedule started yesterday can still
            // claim an early-morning movement.
            var schedules = GetSchedulesDictionary(idEmployees, date.AddDays(-1), movementDate.AddDays(1).GetEndDay());

            foreach (var schedule in schedules)
            {
                // Both bounds are inclusive. If two windows overlap, the first one the dictionary
                // enumerates wins.
                if (movementDate >= schedule.Value.StartOfDay && movementDate <= schedule.Value.EndOfDay)
                {
                    return schedule.Value;
                }
            }

            return new ScheduleDto();
        }

        /// <summary>
        /// Resolves which allowed zone contains the given coordinates. It groups geofence rows into
        /// shapes, tests circles by distance and polygons by containment, and returns the first
        /// zone matched after its hour check. Every failure path, including exceptions, returns
        /// Success = false rather than throwing.
        /// </summary>
        public ResultDto<ZoneDto> GetZoneDtoByCoordinates(EmployeeDto employee, string latitude, string longitude, bool checkHour)
        {
            try
            {
                // Coordinates arrive as text. Missing values and the literal "0" are rejected
                // before parsing, because callers pass 0 when no position is known.
                if (string.IsNullOrEmpty(latitude) || string.IsNullOrEmpty(longitude) || latitude == "0" || longitude == "0")
                {
                    return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.CoordinatesNotValid, ErrorMessage = Resx.CoordinatesNotValid };
                }

                var lat = latitude.GetDouble();
                var lon = longitude.GetDouble();

                // This second zero test catches text that parses to 0 (for example "0.0") or that
                // GetDouble maps to 0, which the string check above misses.
                if (lat == 0 || lon == 0)
                {
                    return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.CoordinatesNotValid, ErrorMessage = Resx.CoordinatesNotValid };
                }

                // Every log line in this class is prefixed with the client id only when running in
                // cloud mode.
                Log.Debug((_logic.UseCloud ? _logic.ClientId + " " : "") + "Check actual employee zone: " + latitude + " " + longitude);

                var polygonsList = new List<Polygons>();

                // Which zones are candidates: with no employee, every cached zone; with an
                // employee whose AllowAllZones is 1, every cached zone; otherwise only the zones
                // the database links to that employee.
                var zoneList = employee != null
                    ? (employee.AllowAllZones == 1 ? _logic.AuxiliarTables.Zones : _logic.Database.GetZoneListDtoByEmployee(employee.IdEmployees))
                    : _logic.AuxiliarTables.Zones;

                // An employee restricted to zones but linked to none can never match, so this
                // returns the same out-of-zone error as a miss.
                if (zoneList == null || zoneList.Count == 0)
                {
                    return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.InvalidZone, ErrorMessage = Resx.ItIsNotAllowedToMakeMovementsInThisAreaAtThisTime };
                }


                // Each geofence row carries a single coordinate string, so rows are grouped into
                // shapes by IdPolygons. The type and radius are taken from the first row seen for
                // each shape.
                foreach (var zone in zoneList)
                {
                    List<ZoneGeofenceDto> zoneGeofenceList = _logic.Database.GetZoneGeofenceListDtoByZone(zone.IdZones);
                    if (zoneGeofenceList != null)
                    {
                        foreach (ZoneGeofenceDto polygon in zoneGeofenceList)
                        {
                            // Rows with no coordinate text are skipped entirely, so they neither
                            // create a shape nor add an empty point.
                            if (polygon == null || string.IsNullOrWhiteSpace(polygon.Coordinates)) continue;

                            var existingPolygon = polygonsList.FirstOrDefault(x => x.idPolygons == polygon.IdPolygons);

                            if (existingPolygon == null)
                            {
                                existingPolygon = new Polygons
                                {
                                    idPolygons = polygon.IdPolygons,
                                    idZones = polygon.IdZones,
                                    type = polygon.Type,
                                    radius = polygon.Radius.ToString(),
                                    coordinates = new List<Coordinates>()
                                };
                                polygonsList.Add(existingPolygon);
                            }

                            // Each row appends one "lat,lon" point to its shape, in the order the
                            // database returned the rows. That order is the vertex order the
                            // polygon test uses below.
                            existingPolygon.coordinates?.Add(new Coordinates { coordinates = polygon.Coordinates });
                        }
                    }
                }
                // Shapes are tested in the order they were first seen. The first containing shape
                // ends the search, so later shapes and zones are never considered even if this
                // zone then fails its hour check.
                if (polygonsList.Count > 0)
                {
                    foreach (Polygons poligno in polygonsList)
                    {
                        if (poligno.coordinates == null || poligno.coordinates.Count == 0)
                        {
                            continue;
                        }

                        // A circle is stored as one centre point plus a radius. Any other type is
                        // treated as a polygon.
                        if (string.Equals(poligno.type, "circle", StringComparison.OrdinalIgnoreCase))
                        {
                            var coordinate = poligno.coordinates.FirstOrDefault();
                            if (coordinate == null || string.IsNullOrWhiteSpace(coordinate.coordinates))
                            {
                                continue;
                            }

                            var latlon = coordinate.coordinates.Split(',');
                            if (latlon.Length < 2)
                            {
                                continue;
                            }

                            var coordLat = latlon[0].Trim().GetDouble();
                            var coordLon = latlon[1].Trim().GetDouble();
                            // A radius that does not parse, or is zero or negative, makes the
                            // circle unusable, and the guard below skips it.
                            var radius = poligno.radius.GetDouble();

                            if (coordLat == 0 || coordLon == 0 || radius <= 0)
                            {
                                continue;
                            }

                            // The distance is multiplied by 1000 before the comparison, so the
                            // radius is in a unit a thousand times smaller than the distance
                            // GetDistance returns. With a distance of 0.25 and a radius of 300,
                            // 250 < 300 and the point is inside. Exactly on the edge counts as
                            // outside.
                            if (Utils.GetDistance(lat, lon, coordLat, coordLon) * 1000 >= radius)
                            {
                                continue;
                            }

                            // The zone is resolved from the candidate list, not from the geofence
                            // row, so a geofence for a zone the employee is not allowed falls
                            // through here.
                            var resultZone = zoneList.FirstOrDefault(x => x.IdZones == poligno.idZones);
                            if (resultZone == null)
                            {
                                continue;
                            }

                            Log.Debug((_logic.UseCloud ? _logic.ClientId + " " : "") + " Found zone: " + resultZone.Name);
                            return ValidateZoneSchedule(resultZone, checkHour);
                        }
                        else
                        {
                            // Latitude becomes X and longitude becomes Y, narrowed to single
                            // precision. The test point below is built the same way, so the axes
                            // stay consistent.
                            var polygon = new List<System.Drawing.PointF>();
                            foreach (Coordinates cor in poligno.coordinates)
                            {
                                if (string.IsNullOrWhiteSpace(cor.coordinates))
                                {
                                    continue;
                                }

                                var latlon = cor.coordinates.Split(',');
                                if (latlon.Length < 2)
                                {
                                    continue;
                                }

                                double resultLat = latlon[0].Trim().GetDouble();
                                double resultLon = latlon[1].Trim().GetDouble();
                                // A vertex with a zero latitude or longitude is dropped rather
                                // than failing the whole shape.
                                if (resultLat != 0 && resultLon != 0)
                                {
                                    polygon.Add(new System.Drawing.PointF(Convert.ToSingle(resultLat), Convert.ToSingle(resultLon)));
                                }
                            }

                            // At least three valid vertices are needed to form an area. Shapes
                            // left with fewer points after filtering are skipped.
                            if (polygon.Count >= 3 && Utils.IsCurrentLocationInPolygon(polygon.ToArray(), new System.Drawing.PointF(Convert.ToSingle(lat), Convert.ToSingle(lon))))
                            {
                                var resultZone = zoneList.FirstOrDefault(x => x.IdZones == poligno.idZones);

                                if (resultZone == null)
                                {
                                    continue;
                                }

                                Log.Debug((_logic.UseCloud ? _logic.ClientId + " " : "") + " Found zone: " + resultZone.Name);
                                return ValidateZoneSchedule(resultZone, checkHour);
                            }
                        }

                    }
                }
                return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.InvalidZone, ErrorMessage = Resx.ItIsNotAllowedToMakeMovementsInThisAreaAtThisTime };

            }
            catch (Exception ex)
            {
                Log.Error("Error in GetZoneDtoByCoordinates", ex);
                return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.InvalidZone, ErrorMessage = Resx.ItIsNotAllowedToMakeMovementsInThisAreaAtThisTime };
            }
        }

        /// <summary>
        /// When checkHour is false, any found zone is accepted. Otherwise the current time must
        /// fall inside the zone's StartHour..EndHour window, with both bounds inclusive.
        /// </summary>
        ResultDto<ZoneDto> ValidateZoneSchedule(ZoneDto zoneDto, bool checkHour)
        {
            if (!checkHour)
            {
                return new ResultDto<ZoneDto> { Success = true, Data = zoneDto };
            }
            // Only the time of day of the zone hours is used, placed on today's date, so the
            // stored date part of StartHour and EndHour has no effect.
            DateTime startHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, zoneDto.StartHour.Hour, zoneDto.StartHour.Minute, zoneDto.StartHour.Second);
            DateTime endHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, zoneDto.EndHour.Hour, zoneDto.EndHour.Minute, zoneDto.EndHour.Second);
            // An end before the start means the window crosses midnight. Take 22:00 to 06:00: at
            // 03:00, now <= end, so the start moves to yesterday's 22:00 and the check passes. At
            // 23:00, the end moves to tomorrow's 06:00 and the check passes. At 12:00, the end
            // also moves to tomorrow, but 12:00 is before 22:00, so the check fails.
            if (endHour < startHour)
            {
                if (DateTime.Now <= endHour) startHour = startHour.AddDays(-1); else endHour = endHour.AddDays(1);
            }

            if ((DateTime.Now < startHour) || (DateTime.Now > endHour))
            {
                return new ResultDto<ZoneDto> { Success = false, ErrorType = ErrorType.InvalidZoneHour, ErrorMessage = Resx.ItIsNotPermittedToMoveInThisAreaAtThisTime };
            }
            return new ResultDto<ZoneDto> { Success = true, Data = zoneDto };
        }
        #region Movements
        /// <summary>
        /// Validates and records one clock movement. The order of checks decides which error a
        /// caller sees first. Most rejections return a ResultDto without writing anything. On a
        /// successful insert it also runs the parameter checks, approval records, alerts and
        /// recalculation.
        /// </summary>
        public ResultDto<MovementDto> CheckMovementToAdd(Guid idEmployees, MovementSource movementSource, DateTime? date = null, Guid? movimentType = null,
           Guid? device = null, string photo = "", bool ignored = false, bool manuallyClassified = false, string justification = "",
           Guid? idUser = null, string workCode = "0", int aprovmentLevel = 1, Guid? idUserJust = null, string justificationObs = "",
           int insertType = 0, double latitude = 0, double longitude = 0, int automaticInOut = 0, bool approved = true, string infoString = "",
           Guid? idDoor = null, Guid? idMovimentsDirection = null, int doorID = -1, bool isTimeMoviment = true, bool isAccessMoviment = false,
           bool approvedBySuperior = true, int eventType = -1, string descriptionA = "", string descriptionB = "", string descriptionC = "", string descriptionD = "",
           string descriptionE = "", bool ignoreToBreakTime = false, string streetName = "", bool sentToEticadata = false, Guid? idZones = null,
           bool driveMovement = false, bool exported = false, Guid? idTaskManagement = null, Guid? idEmployeeWhoMadeRequest = null,
           bool automaticApproval = false, bool overrideApproved = false, string portalUrl = "")
        {
            // The employee must exist in the cached employee table. An employee present only in
            // the database is reported as not found.
            var employee = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployees);
            if (employee == null)
            {
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.EmployeeNotFound, ErrorMessage = Resx.EmployeeNotFound };
            }
            // With no explicit user, the logged-in user is used, then the fixed user id from Oids.
            if (idUser == null)
            {
                idUser = (_logic.EmployeeDetails?.User?.IdUsers ?? Oids.idUsers);
            }


            // The requester and its automatic-approval flag come from the logged-in employee when
            // there is one. Otherwise they come from the user record, and a missing user aborts. A
            // caller-supplied requester skips this, and automaticApproval then keeps the value
            // passed in.
            if (idEmployeeWhoMadeRequest == null)
            {
                if (_logic.EmployeeDetails == null || _logic.EmployeeDetails.Employee == null)
                {
                    var userDto = _logic.Database.GetUserDto(idUser.Value);
                    if (userDto != null)
                    {
                        idEmployeeWhoMadeRequest = userDto.IdEmployees;
                        automaticApproval = userDto.AutomaticApproval;
                    }
                    else
                    {
                        return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.UserNotFound, ErrorMessage = Resx.UserNotFound };
                    }
                }
                else
                {
                    idEmployeeWhoMadeRequest = (_logic.EmployeeDetails?.Employee?.IdEmployees);
                    automaticApproval = _logic.EmployeeDetails.User.AutomaticApproval;
                }

            }

            // Without an explicit date, the movement time is now, converted to the time zone named
            // in the global parameters. This d drives every date check that follows.
            var d = date ?? TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, _logic.Parameters.ParametersDto.GmtTime);

            // An empty justification is replaced by a label for the source. Any source not listed
            // falls to the mobile label.
            if (string.IsNullOrEmpty(justification))
            {
                switch (movementSource)
                {
                    case MovementSource.Device:
                        justification = Resx.Device;
                        break;
                    case MovementSource.Portal:
                        justification = "Portal";
                        break;
                    case MovementSource.PortalRequest:
                        justification = "Portal " + Resx.Request;
                        break;
                    case MovementSource.AutomaticInsAndOuts:
                        justification = Resx.AutomaticInsAndOuts;
                        break;
                    case MovementSource.CheckOutAutomatically:
                        justification = Resx.CheckOutAutomatically;
                        break;
                    default:
                        justification = Resx.Mobile;
                        break;
                }
            }

            // Checks run in this order: locked day, disabled employee, identity ticket expiry,
            // aptitude exams, field A1. Each is skipped unless its parameter flag is on, except
            // the locked-day check.
            if (CheckIfDayIsLocked(null, idEmployees, d))
            {
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.LockedDay, ErrorMessage = Resx.ValidatedDayItIsNotPossibleToMakeChanges ?? "" };
            }

            if (_logic.Parameters.ParametersDto.ValidateEmployeeEnable && !employee.Enable)
            {
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.EmployeeDisabled, ErrorMessage = Resx.TheEmployeeIsInactive };
            }

            if (_logic.Parameters.ParametersDto.ValidateEmployeeIdentityTicketDate && employee.IdentityTicketDateDecrypt < d)
            {
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.EmployeeIdentityTicketDateSurpassed, ErrorMessage = Resx.YourCitizenshipCardHasExpired };
            }

            if (_logic.Parameters.ParametersDto.ValidateEmployeeAptitudeExams)
            {
                var aptitudeExamEmployee = _logic.Database.GetAptitudeExamEmployeeListDto(new List<Guid> { idEmployees });
                var haveAptitudeExamEmployee = false;
                if (aptitudeExamEmployee != null && aptitudeExamEmployee.Count > 0)
                {
                    foreach (var aptitudeExams in aptitudeExamEmployee)
                    {
                        // Both comparisons are strict, so a movement exactly at the exam date or
                        // the expiration date does not count as covered.
                        if (aptitudeExams.ExameDate < d && d < aptitudeExams.ExpirationDate)
                        {
                            haveAptitudeExamEmployee = true;
                            break;
                        }
                    }
                }
                if (!haveAptitudeExamEmployee)
                {
                    return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.EmployeeInvalidAptitudeExams, ErrorMessage = Resx.YouDoNotHaveAValidFitnessRecord };
                }

            }

            // When the flag is on, a missing A1 date is rejected in the same way as an expired
            // one.
            if (_logic.Parameters.ParametersDto.ValidateEmployeeA1 && (employee.A1 == null || employee.A1 < d))
            {
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.EmployeeA1DateSurpassed, ErrorMessage = Resx.TheExpirationDateForFieldA1IsInvalid };
            }
            ScheduleDto currentDayScheduleDto = null;
            #region Check Recent Movements
            // Any movement within TimeBetweenMovs minutes on either side of d blocks this one.
            // With 2 minutes and d at 08:00, the window is 07:58 to 08:02. The window is built
            // from d before any later time substitution.
            var recentMovementsList = _logic.Database.GetMovementListDto(new List<Guid> { idEmployees }, d.AddMinutes(-_logic.Parameters.ParametersDto.TimeBetweenMovs), d.AddMinutes(_logic.Parameters.ParametersDto.TimeBetweenMovs), true, false);

            if (recentMovementsList != null && recentMovementsList.Count > 0)
            {
                Log.Info((_logic.UseCloud ? _logic.ClientId + " " : "") + "already exists movements on parameter timebetweenmovs ");
                return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.ExistMovementWithinGracePeriod, ErrorMessage = Resx.AlreadyHaveAMovementWithinTheGracePeriod };
            }
            #endregion Check Recent Movements
            // Automatic in/out movements skip type mapping, approval, permission, zone and
            // schedule checks. They are inserted with the type and approval exactly as passed.
            if (movementSource != MovementSource.AutomaticInsAndOuts)
            {
                #region Moviment type
                if (!movimentType.HasValue)
                {
                    movimentType = Oids.idMovimentsTypeEntryWork;
                }
                // A work-code movement is turned into a task start or stop according to whether
                // the given type counts as an entry. Without a work code, task types are mapped
                // back to plain work entry and exit, so task types only persist alongside a code.
                if (SharedUtils.IsWorkCodeMovement(workCode))
                {
                    if (SharedUtils.IsEntryMovement(movimentType.Value))  //Se for entrada
                    {
                        movimentType = Oids.idMovimentsTypeTaskStart;
                    }
                    else
                    {
                        movimentType = Oids.idMovimentsTypeTaskStop;
                    }

                    // A task id supplied by the caller is trusted as is. Otherwise the work code
                    // must resolve to a task, or the movement is refused.
                    if (idTaskManagement == null)
                    {
                        var taskManagementDto = _logic.Database.GetTaskManagementDtoByCode(workCode);
                        if (taskManagementDto == null)
                        {
                            Log.Info((_logic.UseCloud ? _logic.ClientId + " " : "") + "Task not found, workcode: " + workCode);
                            return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.TaskNotFound, ErrorMessage = Resx.TaskNotFound };
                        }

                        idTaskManagement = taskManagementDto.IdTaskManagement;
                    }
                }
                else if (movimentType == Oids.idMovimentsTypeTaskStart)
                {
                    movimentType = Oids.idMovimentsTypeEntryWork;
                }
                else if (movimentType == Oids.idMovimentsTypeTaskStop)
                {
                    movimentType = Oids.idMovimentsTypeExitWork;
                }
                #endregion Moviment type
                #region Check ApprovedMovements Config

                // Manual movements get their approval state from the approval configuration unless
                // overrideApproved keeps the caller's value.
                if (!overrideApproved && SharedUtils.IsManualMovement(movementSource))
                {
                    approved = CheckApprovedOrNot("moviments"
                        , Guid.Empty
                        , idEmployeeWhoMadeRequest.Value
                        , idEmployees
                        , automaticApproval
                        , true
                        , true);
                }

                // This runs after the manual check and can only turn approval off, never on.
                if (_logic.Parameters.ParametersDto.NeedMobileTaskManagementMovementsApproval && SharedUtils.IsMobileMovement(movementSource) && SharedUtils.IsWorkCodeMovement(workCode))
                {
                    approved = false;
                }
                #endregion Check ApprovedMovements Config
                // The rest of the validation depends on per-employee settings. If none are found,
                // permission, zone, schedule-approval and offline checks are all skipped.
                var settings = GetEmployeeParametersDto(employee);
                if (settings != null)
                {
                    if (!settings.AllowPortalMovement && movementSource == MovementSource.Portal)
                    {
                        return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.PortalMovementNotPermitted, ErrorMessage = Resx.NotAllowPortalMovement };
                    }

                    if (!settings.AllowMobileMovement && SharedUtils.IsMobileMovement(movementSource))
                    {
                        return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.MobileMovementNotPermitted, ErrorMessage = Resx.NotAllowMobileMovement };
                    }

                    // Zone resolution runs even when zones are not required: the employee is then
                    // passed as null, so any cached zone can tag the movement. Coordinates are
                    // formatted with commas replaced by dots so that text from decimal-comma
                    // cultures can be parsed back. The default latitude and longitude of 0 always
                    // give an invalid-coordinates result.
                    ResultDto<ZoneDto> zoneResult = GetZoneDtoByCoordinates(settings.NeedToBeInZoneForMovimentsBeAccepted ? employee : null, latitude.ToString().Replace(",", "."), longitude.ToString().Replace(",", "."), true);

                    if (zoneResult.Success && zoneResult.Data != null)
                    {
                        idZones = zoneResult.Data.IdZones;
                    }

                    // A caller-supplied idZones satisfies this requirement even when the
                    // coordinate lookup failed.
                    if (settings.NeedToBeInZoneForMovimentsBeAccepted && idZones == null)
                    {
                        if (zoneResult.ErrorType == ErrorType.InvalidZoneHour)
                        {
                            return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.InvalidZoneHour, ErrorMessage = Resx.ItIsNotPermittedToMoveInThisAreaAtThisTime };
                        }
                        Log.Info((_logic.UseCloud ? _logic.ClientId + " " : "") + "Error getting zone: " + zoneResult.ErrorMessage);
                        return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.NeedToBeInZoneForMovimentsBeAccepted, ErrorMessage = Resx.NeedToBeInZoneForMovimentsBeAccepted };
                    }
                    if (settings.NeedToBeInZoneForMovimentsBeAccepted && SharedUtils.IsWorkCodeMovement(workCode) && idZones != null)
                    {
                        //verificar se a tarefa pertence a zona onde o colaborador esta
                        bool zoneTaskResult = false;
                        foreach (var zoneTask in _logic.Database.GetZoneTaskManagementListDtoByZone(idZones.Value))
                        {
                            if (zoneTask.IdTaskManagement == idTaskManagement)
                            {
                                zoneTaskResult = true;
                                break;
                            }
                        }

                        if (!zoneTaskResult)
                        {
                            return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.TaskNotInZone, ErrorMessage = Resx.TaskNotInZone };
                        }
                    }

                    #region Check Approved Not Present Mobile Movements

                    // Only an already approved movement is re-examined. Outside the day's
                    // entry-to-exit window it becomes unapproved. Inside it, every break whose
                    // window misses d clears approval, but one break containing d restores it. So
                    // approval survives only if BreaksList is empty or some break covers d.
                    if (settings.RequiredApprovalMovementsOutsideSchedule && approved)
                    {
                        currentDayScheduleDto = GetScheduleFromMovementDate(idEmployees, d);

                        if (currentDayScheduleDto != null && currentDayScheduleDto.EmployeeHasSchedule)
                        {
                            if (d < currentDayScheduleDto.StartEntryHourDate || d > currentDayScheduleDto.StopExitHourDate)
                            {
                                approved = false;
                            }
                            else
                            {
                                bool allMovsOnScheduleHour = false;
                                foreach (BreakDto breakDto in currentDayScheduleDto.BreaksList)
                                {
                                    if (d < breakDto.StartEntryHourDate || d > breakDto.StopExitHourDate)
                                    {
                                        approved = false;
                                    }
                                    else
                                    {
                                        allMovsOnScheduleHour = true;
                                    }
                                }

                                if (allMovsOnScheduleHour && !approved)
                                {
                                    approved = true;
                                }
                            }
                        }
                    }
                    #endregion Check Approved Not Present Mobile
                    // Offline movements are refused when the employee's settings disallow them.
                    if (SharedUtils.IsOfflineMovement(movementSource) && !settings.AllowOfflineMovements)
                    {
                        return new ResultDto<MovementDto> { Success = false, ErrorType = ErrorType.NotPermittedOfflineMovements, ErrorMessage = Resx.CanNotMakeOfflineMarking };
                    }

                    // For sources other than devices, offline and manual movements, and unless
                    // local time is in use, the movement time is replaced by the server's current
                    // time. It uses the employee's time zone, or the machine clock when none is
                    // set. The checks above already ran against the earlier d.
                    if (movementSource != MovementSource.Device && !_logic.Parameters.ParametersDto.UseLocalTime && !SharedUtils.IsOfflineMovement(movementSource) && !SharedUtils.IsManualMovement(movementSource))
                    {
                        d = string.IsNullOrEmpty(settings.GmtTime) ? DateTime.Now : TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, settings.GmtTime);
                    }
                }
            }

            ResultDto<MovementDto> movementAdded = AddMovementDto(d,
                idEmployees,
                movementSource,
                movimentType,
                device,
                photo,
                ignored,
                manuallyClassified,
                justification,
                idUser,
                workCode,
                aprovmentLevel,
                idUserJust,
                justificationObs,
                insertType,
                latitude,
                longitude,
                automaticInOut,
                approved,
                infoString,
                idDoor,
                idMovimentsDirection,
                doorID,
                isTimeMoviment,
                isAccessMoviment,
                approvedBySuperior,
                eventType,
                descriptionA,
                descriptionB,
                descriptionC,
                descriptionD,
                descriptionE,
                ignoreToBreakTime,
                streetName,
                sentToEticadata,
                idZones,
                driveMovement,
                exported,
                idTaskManagement);
            // The follow-up steps run only when the insert succeeded. A failed insert result is
            // returned unchanged.
            if (movementAdded.Success)
            {
                // The schedule is fetched here only if the approval branch did not already load
                // it. Its day window selects which movements are passed to the parameter check
                // together with the new movement.
                if (currentDayScheduleDto == null)
                {
                    currentDayScheduleDto = GetScheduleFromMovementDate(idEmployees, d);
                }

                CheckMovementsParametersDto(_logic.Database.GetMovementListDto(new List<Guid> { idEmployees }, currentDayScheduleDto.StartOfDay, currentDayScheduleDto.EndOfDay, true, false), movementAdded.Data, currentDayScheduleDto);

                // Manual movements get approval and tracking records. Unapproved ones raise two
                // alerts that link to the approval page for that employee and the day, formatted
                // as yyyy-MM-dd.
                if (SharedUtils.IsManualMovement(movementSource))
                {
                    AddOrUpdateApprovals("moviments", movementAdded.Data.IdMoviments, idEmployeeWhoMadeRequest.Value, idEmployees, approved, false);
                    CheckTrackingRequests(movementAdded.Data.IdMoviments, "moviments", idEmployees, approved, false, idEmployeeWhoMadeRequest.Value);

                    if (!approved)
                    {
                        NeedToSendAlert(idEmployees, Oids.idAlertsTypeEmployeesVacationsFaults, d, "", "", "", "", "", movementAdded.Data.IdMoviments, "", "Employees/ApproveMoviments.aspx?idEmployee=" + idEmployees + "&date=" + d.ToString("yyyy-MM-dd"), "", portalUrl, Resx.Movement);
                        NeedToSendAlert(idEmployees, Oids.idAlertsTypeMarkMoviments, d, "", "", "", "", "", movementAdded.Data.IdMoviments, "", "Employees/ApproveMoviments.aspx?idEmployee=" + idEmployees + "&date=" + d.ToString("yyyy-MM-dd"), "", portalUrl, Resx.Movement);
                    }
                }

                if (_logic.Parameters.ParametersDto.AutomaticRecalcData)
                {
                    // Only movements dated before today trigger recalculation. Today's data is
                    // left alone.
                    if (d < DateTime.Now.Date)
                    {
                        RecalcData(idEmployees, d, true);
                    }
                }

            }

            return movementAdded;
        }
        #endregion Movements
        #endregion Methods
    }
}
