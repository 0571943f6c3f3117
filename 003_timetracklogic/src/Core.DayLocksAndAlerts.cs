/*
 * Checks whether an employee's work day is locked, queues email and SMS alert records with
 * duplicate suppression, writes in-app mailbox entries for request events, and fills placeholder
 * templates for alert texts. NeedToSendAlert is the entry point for alerts. It first writes
 * mailbox entries through MailBox. Then, for each alert configured for the employee and alert
 * type, it fills the subject and body with ReplaceStringTemplates and queues them through
 * AddAlertEmailToEmployee and AddAlertsSMSToEmployee, which consult the CheckDuplicate methods
 * before inserting. Superiors are filtered by approval level and by the category digits in their
 * TypeOfLevel string. All persistence goes through _logic.Database, and employee lookups go
 * through _logic.AuxiliarTables.Employees.
 */
using DataLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;

namespace time.track.logic
{
    public partial class Core
    {
        /// <summary>
        /// Returns true when the day's work resume is closed for everyone, or is closed to
        /// employees and the id being checked is the signed-in employee's. A caller that already
        /// holds the resume can pass it to skip the query. When no resume exists, the result is
        /// false.
        /// </summary>
        public bool CheckIfDayIsLocked(WorkResumeDto workResumeDto, Guid idEmployee, DateTime date)
        {
            // Queries this employee only, from midnight of the given date to
            // SharedUtils.GetEndDay(date), and keeps the first row. Because date.Date is used, a
            // time component in date does not shift the start of the range.
            if (workResumeDto == null) workResumeDto = _logic.Database.GetWorkResumeListDto(new List<Guid>() { idEmployee }, date.Date, SharedUtils.GetEndDay(date)).FirstOrDefault();
            if (workResumeDto != null)
            {
                // ClosedToEmployees locks the day only when idEmployee matches
                // _logic.EmployeeDetails. Another id, or a missing EmployeeDetails or Employee
                // (the null-conditional comparison is then false), sees the day as unlocked unless
                // Closed is set.
                if (workResumeDto.Closed || (workResumeDto.ClosedToEmployees && idEmployee == _logic.EmployeeDetails?.Employee?.IdEmployees))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Queues one SMS record unless CheckDuplicateSMS finds a match. A duplicate returns true,
        /// just like a successful insert, so callers cannot tell a skipped SMS from a queued one.
        /// </summary>
        public bool AddAlertsSMSToEmployee(Guid idEmployeesAlerts, string numberToSend, string messageToSend, bool checkSMSSendOnDate)
        {
            var check = CheckDuplicateSMS(numberToSend, messageToSend, checkSMSSendOnDate);
            if (check != null && check.Count > 0)
            {
                return true;
            }

            return _logic.Database.AddAlertsSMSDto(new AlertsSMSDto { IdEmployeesAlerts = idEmployeesAlerts, NumberToSend = numberToSend, MessageToSend = messageToSend });
        }

        public List<AlertsSMSDto> CheckDuplicateSMS(string numberToSend, string messageToSend, bool checkSMSSendOnDate)
        {
            // This is a window in minutes used in the default mode below. For example, at 14:00 a
            // matching SMS with DateSend 13:45 counts as a duplicate, one sent at 13:20 does not,
            // and an unsent one (DateSend null) always counts.
            int toleranceToSendSMS = -30;

            if (checkSMSSendOnDate)
            {
                // In same-day mode, a match is any SMS with the same number and text whose
                // creation date equals today's local date, whether or not it was sent. Filtering
                // runs in memory over everything GetAllAlertsSMSDto returns.
                return _logic.Database.GetAllAlertsSMSDto().Where(x => x.NumberToSend == numberToSend && x.MessageToSend == messageToSend && x.CreatedAt.Value.Date == DateTime.Now.Date).ToList();
            }
            else
            {
                // In default mode, a match is the same number and text that is still unsent or was
                // sent within the last 30 minutes, so the same SMS can be queued again once that
                // window has passed.
                return _logic.Database.GetAllAlertsSMSDto().Where(x => x.NumberToSend == numberToSend && x.MessageToSend == messageToSend && (x.DateSend == null || x.DateSend > DateTime.Now.AddMinutes(toleranceToSendSMS))).ToList();
            }
        }

        /// <summary>
        /// When merging is on, the method first tries to append to an existing email record for the
        /// same alert. Otherwise it inserts a new record unless CheckDuplicateEmails reports a
        /// match, in which case it returns true without inserting.
        /// </summary>
        public bool AddAlertEmailToEmployee(Guid idEmployeesAlerts, string emailsToSend, string subjecToSend, string bodyToSend, string attachPath, bool checkOnlyEmail, bool checkEmailSendOnDate, bool mergeEmailsIntoOne)
        {
            if (mergeEmailsIntoOne)
            {
                // The merge target is the first email record of this employee alert whose
                // recipient string is exactly equal. A superior list such as "a@x;b@y;" therefore
                // merges only with a record holding the identical list in the identical order.
                var alert = _logic.Database.GetAlertsEmailListDtoByEmployeesAlerts(idEmployeesAlerts).FirstOrDefault(x => x.EmailsToSend == emailsToSend);
                if (alert != null)
                {
                    // Only the body grows, joined by a space: for example, an existing "A" plus a
                    // new "B" gives "A B". The stored subject and attachment path stay as they
                    // were, and the duplicate check is skipped on this path.
                    alert.BodyToSend = alert.BodyToSend + " " + bodyToSend;

                    return _logic.Database.UpdateAlertsEmailDto(alert);
                }
            }

            // This is reached when merging is off or no record with the same recipients exists
            // yet.
            var check = CheckDuplicateEmails(emailsToSend, subjecToSend, bodyToSend, checkOnlyEmail, checkEmailSendOnDate);
            if (check != null && check.Count > 0)
            {
                return true;
            }

            return _logic.Database.AddAlertsEmailDto(new AlertsEmailDto { IdEmployeesAlerts = idEmployeesAlerts, EmailsToSend = emailsToSend, SubjecToSend = subjecToSend, BodyToSend = bodyToSend, AttachPath = attachPath });
        }

        /// <summary>
        /// The flags are checked in order, so checkOnlyEmail takes precedence over
        /// checkEmailSendOnDate, and both take precedence over the full-details lookup. Each mode
        /// delegates to its own database query.
        /// </summary>
        public List<AlertsEmailDto> CheckDuplicateEmails(string emailsToSend, string subjecToSend, string bodyToSend, bool checkOnlyEmail, bool checkEmailSendOnDate)
        {
            if (checkOnlyEmail)
            {
                return _logic.Database.GetAlertsEmailListDtoByEmail(emailsToSend);
            }
            else if (checkEmailSendOnDate)
            {
                return _logic.Database.GetAlertsEmailListDtoBySendOnDate(emailsToSend, subjecToSend, bodyToSend);
            }
            else
            {
                return _logic.Database.GetAlertsEmailListDtoByDetails(emailsToSend, subjecToSend, bodyToSend);
            }
        }

        /// <summary>
        /// Writes in-app mailbox entries according to the alert type. Approvals produce one entry
        /// for the employee. Marks, vacation unmarks and data-change requests (Guid.Empty) produce
        /// one entry per superior. Any other type writes nothing.
        /// </summary>
        public void MailBox(Guid idEmployee, Guid idAlertsType, DateTime occurrenceDate, string strApprovedDeleted)
        {
            try
            {
                // For approval types, one entry is addressed back to the employee
                // (IdEmployeesSuperior is idEmployee itself). Its message combines the request
                // category, the strApprovedDeleted wording and the occurrence date.
                if (idAlertsType == Oids.idAlertsTypeApproveAbences || idAlertsType == Oids.idAlertsTypeApproveMoviments || idAlertsType == Oids.idAlertsTypeApproveVacations)
                {
                    string type = "ausência/movimento/férias";
                    if (idAlertsType == Oids.idAlertsTypeApproveAbences) type = "ausência";
                    else if (idAlertsType == Oids.idAlertsTypeApproveMoviments) type = "movimento";
                    else if (idAlertsType == Oids.idAlertsTypeApproveVacations) type = "férias";
                    _logic.Database.AddMailBoxDto(new MailBoxDto()
                    {
                        IdEmployees = idEmployee,
                        OccurrenceDate = occurrenceDate,
                        TypeMailBox = idAlertsType.ToString(),
                        Message = "O seu pedido de " + type + " foi " + strApprovedDeleted + " no dia " + SharedUtils.DateTimeToStringOnlyDate(occurrenceDate),
                        IdEmployeesSuperior = idEmployee
                    });
                }
                else if (idAlertsType == Oids.idAlertsTypeMarkAbsences || idAlertsType == Oids.idAlertsTypeMarkMoviments || idAlertsType == Oids.idAlertsTypeMarkVacations)
                {
                    // The superior branches need the employee's Name and Number for the message,
                    // so nothing is written when the employee is missing from AuxiliarTables.
                    var employeeSend = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
                    if(employeeSend != null)
                    {
                        string type = "ausência/movimento/férias";
                        if (idAlertsType == Oids.idAlertsTypeMarkAbsences) type = "ausência";
                        else if (idAlertsType == Oids.idAlertsTypeMarkMoviments) type = "movimento";
                        else if (idAlertsType == Oids.idAlertsTypeMarkVacations) type = "férias";
                        // One entry is created per superior row. When the employee has no
                        // superiors, no entries are written.
                        var listSuperiors = _logic.Database.GetEmployeeSuperiorListDtoByEmployee(idEmployee);
                        foreach (var superior in listSuperiors)
                        {
                            _logic.Database.AddMailBoxDto(new MailBoxDto()
                            {
                                IdEmployees = idEmployee,
                                OccurrenceDate = occurrenceDate,
                                TypeMailBox = idAlertsType.ToString(),
                                Message = $"O funcionário {employeeSend.Name}, com o número {employeeSend.Number} submeteu um pedido de {type} na data {SharedUtils.DateTimeToStringOnlyDate(occurrenceDate)}",
                                IdEmployeesSuperior = superior.IdEmployeesSuperior
                            });
                        }
                    }
                }
                else if (idAlertsType == Oids.idAlertsTypeUnmarkVacations)
                {
                    // Vacation unmarks follow the same per-superior pattern, with a fixed vacation
                    // category and a message about a cancelled day.
                    var employeeSend = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
                    if (employeeSend != null)
                    {
                        string type = "férias";
                        var listSuperiors = _logic.Database.GetEmployeeSuperiorListDtoByEmployee(idEmployee);
                        foreach (var superior in listSuperiors)
                        {
                            _logic.Database.AddMailBoxDto(new MailBoxDto()
                            {
                                IdEmployees = idEmployee,
                                OccurrenceDate = occurrenceDate,
                                TypeMailBox = idAlertsType.ToString(),
                                Message = $"O funcionário {employeeSend.Name}, com o número {employeeSend.Number} desmarcou um dia de {type} na data {SharedUtils.DateTimeToStringOnlyDate(occurrenceDate)}",
                                IdEmployeesSuperior = superior.IdEmployeesSuperior
                            });
                        }
                    }
                }
                else if (idAlertsType == Guid.Empty)
                {
                    // Guid.Empty marks a data-change request. Here strApprovedDeleted carries the
                    // description of the change, which is placed in parentheses in the message,
                    // and TypeMailBox becomes the all-zero Guid string.
                    var employeeSend = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
                    if (employeeSend != null)
                    {
                        var listSuperiors = _logic.Database.GetEmployeeSuperiorListDtoByEmployee(idEmployee);
                        foreach (var superior in listSuperiors)
                        {
                            _logic.Database.AddMailBoxDto(new MailBoxDto()
                            {
                                IdEmployees = idEmployee,
                                OccurrenceDate = occurrenceDate,
                                TypeMailBox = idAlertsType.ToString(),
                                Message = $"O funcionário {employeeSend.Name}, com o número {employeeSend.Number} submeteu um pedido de alteração de dados ({strApprovedDeleted}) na data {SharedUtils.DateTimeToStringOnlyDate(occurrenceDate)}",
                                IdEmployeesSuperior = superior.IdEmployeesSuperior
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, prefixed with the client id in cloud mode, and not
                // rethrown. Because of this, a mailbox failure never stops NeedToSendAlert from
                // sending alerts.
                Shared.Log.Error((_logic.UseCloud ? _logic.ClientId + " " : "") + "", ex);
            }
        }

        /// <summary>
        /// Sends every alert configured for this employee and alert type to up to three audiences:
        /// the employee, the eligible superiors, and fixed specific addresses or numbers. Each
        /// message goes to a queue table rather than being sent directly. Any exception is logged
        /// and swallowed.
        /// </summary>
        public void NeedToSendAlert(Guid idEmployee, Guid idAlertsType, DateTime occurrenceDate, string movimentFailure, string alertLimit, string hoursTotal, string daysTotal, string documentType, Guid idGeneral, string strApprovedDeleted, string urlPath, string listOfDates, string timetrackPortalURL, string absencesVacationsMovements = "", string reasonName = "", int expenseLevel = -1)
        {
            try
            {
                // Mailbox entries are written before the employee lookup, so they are recorded
                // even when no email or SMS alert is configured.
                MailBox(idEmployee, idAlertsType, occurrenceDate, strApprovedDeleted);

                var employeeSend = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == idEmployee);
                if (employeeSend != null)
                {
                    //Verificar alertas desse employee
                    var listAlertsEmployee = _logic.Database.GetEmployeeAlertWithAlertListDto(idEmployee, idAlertsType);
                    // Each element pairs an Alert configuration with an EmployeeAlert. The
                    // IdEmployeesAlerts of the EmployeeAlert keys every email and SMS record
                    // queued for that element.
                    if (listAlertsEmployee != null && listAlertsEmployee.Count > 0)
                    {
                        foreach (var alertElement in listAlertsEmployee)
                        {
                            var alert = alertElement.Alert;

                            if (alert.SendToEmployees || alert.SendToEmployeesSMS)
                            {
                                // These use the employee templates. Passing null for the visitor
                                // clears the visitor placeholders, and the device name and
                                // late-time placeholders are replaced with empty text.
                                var subjectToSend = ReplaceStringTemplates(employeeSend, alert.EmployeesSubjectTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);
                                var bodyToSend = ReplaceStringTemplates(employeeSend, alert.EmployeesBodyTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);

                                if (alert.SendToEmployees)
                                {
                                    // Contact fallback: the company email is used unless it is
                                    // empty or shorter than 6 characters, in which case the
                                    // personal email is tried. For example, a 5-character company
                                    // value falls back. If the result is still shorter than 6
                                    // characters, no email is queued.
                                    var mailSend = employeeSend.CompanyEmailDecrypt;
                                    if (mailSend == "" || mailSend.Length < 6) mailSend = employeeSend.PersonalEmailDecrypt;
                                    if (mailSend != "" && mailSend.Length >= 6) AddAlertEmailToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, mailSend, subjectToSend, bodyToSend, string.Empty, false, false, alert.MergeEmailsIntoOne);
                                }
                                if (alert.SendToEmployeesSMS)
                                {
                                    var mobileSend = employeeSend.CompanyMobilePhoneDecrypt;
                                    if (mobileSend == "" || mobileSend.Length < 6) mobileSend = employeeSend.PersonalMobilePhoneDecrypt;
                                    // The SMS carries the filled body text; the subject is not
                                    // used for SMS. SMS duplicates are checked in the 30-minute
                                    // window mode.
                                    if (mobileSend != "" && mobileSend.Length >= 6) AddAlertsSMSToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, mobileSend, bodyToSend, false);
                                }
                            }
                            //Superiors
                            if (alert.SendToSuperior || alert.SendToSuperiorSMS)
                            {
                                // Superiors are read once per alert element. When there are none,
                                // both superior email and superior SMS are skipped for that
                                // element.
                                var listEmployeesSuperior = _logic.Database.GetEmployeeSuperiorListDtoByEmployee(idEmployee);
                                if (listEmployeesSuperior != null && listEmployeesSuperior.Count > 0)
                                {
                                    ApprovalDto approval = null;
                                    var parameters = _logic.Parameters.ParametersDto;
                                    // Level-based routing applies only when both level parameters
                                    // are on, a related record id is given, and the alert is not
                                    // an expense type. Expense alerts use expenseLevel further
                                    // down instead.
                                    if (parameters.ApprovalByLevels && parameters.ApprovalLevelUp && idGeneral != Guid.Empty && idAlertsType != Oids.idAlertsTypeExpensesRequest && idAlertsType != Oids.idAlertsTypeExpensesApprovedRejected)
                                    {
                                        approval = _logic.Database.GetApprovalDtoByIdGeneral(idGeneral);
                                        if (approval != null)
                                        {
                                            // When the approval's category has its level switch
                                            // turned off, approval is cleared, and every superior
                                            // stays eligible as far as levels are concerned.
                                            if ((approval.TypeOfApproval == "vacations" && !parameters.ApprovalByLevelsVacations) ||
                                                (approval.TypeOfApproval == "absences" && !parameters.ApprovalByLevelsAbsences) ||
                                                (approval.TypeOfApproval == "moviments" && !parameters.ApprovalByLevelsMoviments) ||
                                                (approval.TypeOfApproval == "extraHours" && !parameters.ApprovalExtraHoursRequired))
                                            {
                                                approval = null;
                                            }
                                        }
                                    }

                                    var subjectToSendSuper = ReplaceStringTemplates(employeeSend, alert.SuperiorSubjectTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);
                                    var bodyToSendSuper = ReplaceStringTemplates(employeeSend, alert.SuperiorBodyTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);

                                    var sendMultipleMail = "";
                                    foreach (var superior in listEmployeesSuperior)
                                    {
                                        var employeeSuperior = _logic.AuxiliarTables.Employees.FirstOrDefault(x => x.IdEmployees == superior.IdEmployeesSuperior);
                                        if (employeeSuperior != null)
                                        {
                                            bool sendToSuper = true;
                                            if (approval != null)
                                            {
                                                sendToSuper = false;
                                                // Only superiors one level above the approval's
                                                // current level are notified. For example, with
                                                // LevelOfApproval 1, only Level 2 superiors remain
                                                // eligible.
                                                if (superior.Level == approval.LevelOfApproval + 1)
                                                {
                                                    sendToSuper = true;
                                                }
                                            }
                                            // For expense requests, this overrides the earlier
                                            // decision: with expenseLevel 0, only Level 1
                                            // superiors are notified. The default of -1 disables
                                            // this rule.
                                            if (parameters.ApprovalByLevels && parameters.ApprovalLevelUp && idAlertsType == Oids.idAlertsTypeExpensesRequest && expenseLevel >= 0)
                                            {
                                                if (superior.Level == expenseLevel + 1)
                                                {
                                                    sendToSuper = true;
                                                } else
                                                {
                                                    sendToSuper = false;
                                                }
                                            }

                                            if (!sendToSuper) continue;

                                            // TypeOfLevel lists the categories a superior handles
                                            // as digits, mapped below: 0 absences, 1 vacations, 2
                                            // movements, 3 expenses. A superior with none of these
                                            // digits gets no alert of any type.
                                            var superiorLevel = superior.TypeOfLevel;
                                            if (!superiorLevel.Contains("0") && !superiorLevel.Contains("1") && !superiorLevel.Contains("2") && !superiorLevel.Contains("3")) continue;

                                            // A superior holding all four digits receives every
                                            // type. Partial holders are filtered only for the
                                            // request types listed next; any other alert type
                                            // still reaches them. For example, with "02", a
                                            // vacation mark is dropped and an absence mark is
                                            // sent.
                                            if (!(superiorLevel.Contains("0") && superiorLevel.Contains("1") && superiorLevel.Contains("2") && superiorLevel.Contains("3")))
                                            {
                                                if (idAlertsType == Oids.idAlertsTypeApproveAbences ||
                                                    idAlertsType == Oids.idAlertsTypeApproveMoviments ||
                                                    idAlertsType == Oids.idAlertsTypeApproveVacations ||
                                                    idAlertsType == Oids.idAlertsTypeMarkAbsences ||
                                                    idAlertsType == Oids.idAlertsTypeMarkMoviments ||
                                                    idAlertsType == Oids.idAlertsTypeMarkVacations ||
                                                    idAlertsType == Oids.idAlertsTypeUnmarkVacations ||
                                                    idAlertsType == Oids.idAlertsTypeExpensesRequest ||
                                                    idAlertsType == Oids.idAlertsTypeExpensesApprovedRejected)
                                                {
                                                    sendToSuper = false;

                                                    string compareType = "";
                                                    if (idAlertsType == Oids.idAlertsTypeApproveAbences ||
                                                        idAlertsType == Oids.idAlertsTypeMarkAbsences)
                                                        compareType = "0";
                                                    else if (
                                                        idAlertsType == Oids.idAlertsTypeApproveVacations ||
                                                        idAlertsType == Oids.idAlertsTypeMarkVacations ||
                                                        idAlertsType == Oids.idAlertsTypeUnmarkVacations)
                                                        compareType = "1";
                                                    else if (
                                                        idAlertsType == Oids.idAlertsTypeApproveMoviments ||
                                                        idAlertsType == Oids.idAlertsTypeMarkMoviments)
                                                        compareType = "2";
                                                    else if (
                                                        idAlertsType == Oids.idAlertsTypeExpensesApprovedRejected ||
                                                        idAlertsType == Oids.idAlertsTypeExpensesRequest)
                                                        compareType = "3";

                                                    // Every type in the list above maps to a digit, so
                                                    // this check always runs for them, and the superior
                                                    // keeps the alert only if their TypeOfLevel contains
                                                    // that digit.
                                                    if (compareType != "")
                                                    {
                                                        if (superiorLevel.Contains(compareType))
                                                        {
                                                            sendToSuper = true;
                                                        }
                                                        else
                                                        {
                                                            sendToSuper = false;
                                                        }
                                                    }
                                                }
                                            }

                                            if (sendToSuper)
                                            {
                                                if (alert.SendToSuperior)
                                                {
                                                    var mailSendSup = employeeSuperior.CompanyEmailDecrypt;
                                                    if (mailSendSup == "" || mailSendSup.Length < 6) mailSendSup = employeeSuperior.PersonalEmailDecrypt;
                                                    // Superior emails are gathered into one
                                                    // semicolon-separated string with a trailing
                                                    // separator, for example "a@x;b@y;" for two
                                                    // superiors, and are queued once after the loop.
                                                    if (mailSendSup != "" && mailSendSup.Length >= 6) sendMultipleMail += mailSendSup + ";";
                                                }
                                                if (alert.SendToSuperiorSMS)
                                                {
                                                    var mobileSendSup = employeeSuperior.CompanyMobilePhoneDecrypt;
                                                    if (mobileSendSup == "" || mobileSendSup.Length < 6) mobileSendSup = employeeSuperior.PersonalMobilePhoneDecrypt;
                                                    // Unlike email, each superior gets a separate SMS
                                                    // record, and each goes through its own duplicate
                                                    // check.
                                                    if (mobileSendSup != "" && mobileSendSup.Length >= 6) AddAlertsSMSToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, mobileSendSup, bodyToSendSuper, false);
                                                }
                                            }
                                        }
                                    }

                                    if (sendMultipleMail != "")
                                    {
                                        // A single email record goes to all collected superiors.
                                        // With merging on, it merges only into a record whose
                                        // recipient list is character-for-character equal.
                                        AddAlertEmailToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, sendMultipleMail, subjectToSendSuper, bodyToSendSuper, string.Empty, false, false, alert.MergeEmailsIntoOne);
                                    }
                                }
                            }

                            //Send specific mail e sms
                            if (alert.SendToSpecificEmail != "" || alert.SendToSpecificSMS != "")
                            {
                                // Specific recipients receive the superior templates, not the
                                // employee ones.
                                var subjectToSend = ReplaceStringTemplates(employeeSend, alert.SuperiorSubjectTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);
                                var bodyToSend = ReplaceStringTemplates(employeeSend, alert.SuperiorBodyTemplate, occurrenceDate, movimentFailure, alertLimit, hoursTotal, daysTotal, documentType, null, strApprovedDeleted, urlPath, "", listOfDates, timetrackPortalURL, string.Empty, absencesVacationsMovements, "", "", "", "", "", "", reasonName);

                                if (alert.SendToSpecificEmail != "")
                                {
                                    // The configured email string is passed unchanged as the
                                    // recipient list, with no length check or splitting.
                                    AddAlertEmailToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, alert.SendToSpecificEmail, subjectToSend, bodyToSend, string.Empty, false, false, alert.MergeEmailsIntoOne);               
                                }
                                if (alert.SendToSpecificSMS != "")
                                {
                                    // Numbers are split on ';' and empty pieces are skipped. For
                                    // example, "911;;922;" queues two SMS records, each with its
                                    // own duplicate check.
                                    foreach (var mob in alert.SendToSpecificSMS.Split(';'))
                                    {
                                        if(mob != "") AddAlertsSMSToEmployee(alertElement.EmployeeAlert.IdEmployeesAlerts, mob, bodyToSend, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers the whole run, so a failure partway through the alert list
                // leaves the records already queued in place and drops the remaining ones.
                Shared.Log.Error((_logic.UseCloud ? _logic.ClientId + " " : "") + "Error process alert: ", ex);
            }
        }

        /// <summary>
        /// Replaces %name% placeholders one after another with plain, case-sensitive
        /// string.Replace. Tokens not handled here stay in the text. Employee values come from
        /// employeeDto when given, and otherwise from the matching optional parameters.
        /// </summary>
        public string ReplaceStringTemplates(EmployeeDto employeeDto, string str, DateTime occurrenceDate, string movimentFailure, string alertLimit, string hoursTotal, string daysTotal, string documentType, VisitorDto visitorDto, string strApprovedDeleted, string urlPath, string deviceName, string listOfDates, string timetrackPortalURL, string lateTotalTime = "", string absencesVacationsMovements = "", string companyEmail = "", string department = "", string number = "", string personalMobilePhone = "", string name = "", string personalHousePhone = "", string reasonName = "")
        {
            if (employeeDto != null)
            {
                str = str.Replace("%employeeEmail%", employeeDto.CompanyEmailDecrypt);
                // An unknown department id yields empty text rather than leaving the placeholder
                // in place.
                str = str.Replace("%employeeDepartment%", _logic.AuxiliarTables.Departments.FirstOrDefault(x => x.IdDepartment == employeeDto.IdDepartment)?.Name ?? string.Empty);
                str = str.Replace("%employeeNumber%", employeeDto.Number.ToString());
                // %employeeFunction% is always replaced with empty text, on both paths.
                str = str.Replace("%employeeFunction%", "");
                str = str.Replace("%employeeCellphone%", employeeDto.PersonalMobilePhoneDecrypt);
                str = str.Replace("%employeeName%", employeeDto.Name);
                str = str.Replace("%employeePhone%", employeeDto.PersonalHousePhoneDecrypt);
            }
            else
            {
                // Without an employee record, such as for visitor alerts, the caller supplies each
                // employee value as text. Any value left as the default "" clears its placeholder.
                str = str.Replace("%employeeEmail%", companyEmail);
                str = str.Replace("%employeeDepartment%", department);
                str = str.Replace("%employeeNumber%", number);
                str = str.Replace("%employeeFunction%", "");
                str = str.Replace("%employeeCellphone%", personalMobilePhone);
                str = str.Replace("%employeeName%", name);
                str = str.Replace("%employeePhone%", personalHousePhone);
            }

            // Visitor placeholders are always consumed: they are filled from visitorDto or
            // cleared. %visitorCard% is cleared in both cases.
            if (visitorDto != null)
            {
                str = str.Replace("%visitorNumber%", visitorDto.Number.ToString());
                str = str.Replace("%visitorName%", visitorDto.Name);
                str = str.Replace("%visitorEmail%", visitorDto.EmailDecrypt);
                str = str.Replace("%visitorPhone%", visitorDto.PhoneDecrypt);
                str = str.Replace("%visitorCellphone%", visitorDto.CellphoneDecrypt);
                str = str.Replace("%visitorCard%", "");
            }
            else
            {
                str = str.Replace("%visitorNumber%", "");
                str = str.Replace("%visitorName%", "");
                str = str.Replace("%visitorEmail%", "");
                str = str.Replace("%visitorPhone%", "");
                str = str.Replace("%visitorCellphone%", "");
                str = str.Replace("%visitorCard%", "");
            }

            str = str.Replace("%documentType%", documentType);

            // A non-empty listOfDates replaces the single occurrence date. Otherwise the date is
            // written as a four-digit year, two-digit month and two-digit day joined by hyphens.
            if(listOfDates != "") str = str.Replace("%occurrenceDate%", listOfDates);
            else str = str.Replace("%occurrenceDate%", occurrenceDate.ToString("yyyy-MM-dd"));

            string monthName = "";
            // Month names come from the localized Resx resources, so the text follows the current
            // resource culture. The switch covers all twelve months, so monthName is never left
            // empty.
            switch (occurrenceDate.Month)
            {
                case 1: monthName = Resx.January; break;
                case 2: monthName = Resx.February; break;
                case 3: monthName = Resx.March; break;
                case 4: monthName = Resx.April; break;
                case 5: monthName = Resx.May; break;
                case 6: monthName = Resx.June; break;
                case 7: monthName = Resx.July; break;
                case 8: monthName = Resx.August; break;
                case 9: monthName = Resx.September; break;
                case 10: monthName = Resx.October; break;
                case 11: monthName = Resx.November; break;
                case 12: monthName = Resx.December; break;
            }

            str = str.Replace("%occurrenceMonth%", monthName);
            str = str.Replace("%occurrenceYear%", occurrenceDate.Year.ToString());
            // The hour uses 24-hour "HH:mm" format, so 2:05 pm becomes "14:05".
            str = str.Replace("%occurrenceHour%", occurrenceDate.ToString("HH:mm"));

            string movementTypeName = "";
            // movimentFailure is compared with each movement type Guid's default string form
            // (lowercase hex with hyphens). Any other text, including a movement name or an
            // uppercase id, leaves %movimentFailure% replaced with empty text.
            if (movimentFailure.ToString() == Oids.idMovimentsTypeEntryWork.ToString())
                movementTypeName = "P10 (Entrada de trabalho)";
            else if (movimentFailure.ToString() == Oids.idMovimentsTypeExitForBreak.ToString())
                movementTypeName = "P15 (Saída para pausa)";
            else if (movimentFailure.ToString() == Oids.idMovimentsTypeEntryAfterBreak.ToString())
                movementTypeName = "P20 (Entrada de pausa)";
            else if (movimentFailure.ToString() == Oids.idMovimentsTypeExitWork.ToString())
                movementTypeName = "P25 (Saída de trabalho)";

            str = str.Replace("%movimentFailure%", movementTypeName);
            str = str.Replace("%alertLimit%", alertLimit);
            str = str.Replace("%hoursTotal%", hoursTotal);
            str = str.Replace("%daysTotal%", daysTotal);
            str = str.Replace("%approvedDeleted%", strApprovedDeleted);
            // The portal URL and path are joined with no separator, so one of them must provide
            // the slash between them.
            str = str.Replace("%url%", $"{timetrackPortalURL}{urlPath}");
            str = str.Replace("%deviceName%", deviceName);
            str = str.Replace("%lateTotalTime%", lateTotalTime);
            str = str.Replace("%absencesVacationsMovements%", absencesVacationsMovements);
            str = str.Replace("%reasonName%", reasonName);
            // The string is returned with all handled placeholders replaced.
            return str;
        }
    }
}
