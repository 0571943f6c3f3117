/*
 * Exercises Core's alert queueing, mailbox messages, alert dispatch, absences, vacations, tasks
 * and hour packages against a real database held by a shared fixture. Each test adds the
 * employees, departments, reasons and schedules it needs through the Db helpers, and builds a
 * Logic for that employee with NewLogic. It then calls one or more Core methods and reads the
 * resulting rows back through Db to check them. The private helpers at the bottom assemble the
 * rows that several tests share: alerts, contingents, schedules and hour-package days. The
 * "Database" collection makes xUnit run these tests one at a time with other classes of that
 * collection, all sharing a single fixture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataLayer;
using time.track.logic;
using time.track.logic.Dtos;
using time.track.logic.Resources.Localization;
using time.track.utils;
using time.track.utils.Enums;
using Xunit;
using static Backend.Tests.TestData;

namespace Backend.Tests
{
    /// <summary>
    /// J9 to J15: Core's alerts (SMS, e-mail, mailbox, dispatch), absences, vacations, tasks and hour packages,
    /// through Logic and Core on the database, with rows each test makes for its own employees.
    /// </summary>
    [Collection("Database")]
    public class CoreAlertsAbsencesTests
    {
        // A Monday; each test works on employees of its own, so the days may repeat between tests
        private static readonly DateTime Day = new DateTime(2031, 3, 3);
        /// <summary>
        /// A single Random shared by NewPhone, so numbers drawn by different tests come from one
        /// sequence.
        /// </summary>
        private static readonly Random Numbers = new Random();

        /// <summary>
        /// Supplies both the database wrapper and the factory that builds Logic instances. xUnit
        /// injects it through the collection.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        /// <summary>
        /// xUnit creates a new instance for each test and passes in the same collection fixture
        /// every time. This means only the static fields and the database rows carry over between
        /// tests.
        /// </summary>
        public CoreAlertsAbsencesTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Shorthand for the fixture's database, used for every row a test adds or reads back.
        /// </summary>
        private DataLayerDtos Db => _fixture.Database;

        #region J9 SMS alerts

        // J9 job test
        [Fact]
        public void SmsAlertIsQueuedOnceForTheSameNumberAndMessage()
        {
            // Two identical calls are made with the same alert id, number and message. The test
            // expects one queued row, with no send date, and expects both calls to return true
            // even though the second queues nothing.
            var logic = NewLogic(Db.AddEmployee());
            var idEmployeesAlerts = Guid.NewGuid();
            var number = NewPhone();

            Assert.True(logic.Core.AddAlertsSMSToEmployee(idEmployeesAlerts, number, "Falta registada", false));
            Assert.True(logic.Core.AddAlertsSMSToEmployee(idEmployeesAlerts, number, "Falta registada", false));

            // Filtering by the random number keeps out rows that other tests left in the shared
            // table.
            var queued = Db.GetAllAlertsSMSDto().Where(x => x.NumberToSend == number).ToList();
            Assert.Single(queued);
            Assert.Equal(idEmployeesAlerts, queued[0].IdEmployeesAlerts);
            Assert.Null(queued[0].DateSend);
        }

        [Fact]
        public void SmsSentOverHalfAnHourAgoIsNoDuplicateUnlessCheckedOnTheDay()
        {
            // A row for the number was marked sent an hour earlier. CheckDuplicateSMS finds it
            // only when its third argument is true, which the test name describes as checking by
            // the day.
            var logic = NewLogic(Db.AddEmployee());
            var number = NewPhone();
            Db.AddAlertsSMSDto(new AlertsSMSDto { IdEmployeesAlerts = Guid.NewGuid(), NumberToSend = number, MessageToSend = "Atraso", DateSend = DateTime.Now.AddHours(-1) });

            Assert.Single(logic.Core.CheckDuplicateSMS(number, "Atraso", true));
            Assert.Empty(logic.Core.CheckDuplicateSMS(number, "Atraso", false));

            // AddAlertsSMSToEmployee is called with false, so the hour-old row does not block it,
            // and the table then holds two rows for the number.
            logic.Core.AddAlertsSMSToEmployee(Guid.NewGuid(), number, "Atraso", false);
            Assert.Equal(2, Db.GetAllAlertsSMSDto().Count(x => x.NumberToSend == number));
        }

        #endregion

        #region J10 e-mail alerts

        // J10 job test
        [Fact]
        public void EmailAlertIsMergedIntoThePendingEmailOfTheSameAlert()
        {
            // When the last flag is true and an e-mail for the same alert and address is still
            // pending, the new body is appended to it with a single space between them. Here "Dia
            // 1." and "Dia 2." become one row with both texts.
            var logic = NewLogic(Db.AddEmployee());
            var idEmployeesAlerts = Guid.NewGuid();
            var email = NewEmail();

            Assert.True(logic.Core.AddAlertEmailToEmployee(idEmployeesAlerts, email, "Faltas", "Dia 1.", "", false, false, true));
            Assert.True(logic.Core.AddAlertEmailToEmployee(idEmployeesAlerts, email, "Faltas", "Dia 2.", "", false, false, true));

            var pending = Db.GetAlertsEmailListDtoByEmployeesAlerts(idEmployeesAlerts);
            Assert.Single(pending);
            Assert.Equal("Dia 1. Dia 2.", pending[0].BodyToSend);

            // the same alert to another address (the superiors) is an e-mail of its own
            var superiors = NewEmail();
            Assert.True(logic.Core.AddAlertEmailToEmployee(idEmployeesAlerts, superiors, "Faltas", "Chefia.", "", false, false, true));
            // Ordering by "address differs from the first one" puts the first address first,
            // because false sorts before true. This makes the comparison independent of the order
            // in which rows come back.
            Assert.Equal(new[] { "Dia 1. Dia 2.", "Chefia." }, Db.GetAlertsEmailListDtoByEmployeesAlerts(idEmployeesAlerts).OrderBy(x => x.EmailsToSend != email).Select(x => x.BodyToSend));
        }

        [Fact]
        public void EmailDuplicatesAreFoundByDetailsByAddressAloneOrByTheDayQueued()
        {
            // The seeded row already has a send date. The two booleans before the last one pick
            // how a duplicate is looked for: by address alone (first of the two) or by the day the
            // e-mail was queued (second of the two).
            var logic = NewLogic(Db.AddEmployee());
            var email = NewEmail();
            Db.AddAlertsEmailDto(new AlertsEmailDto { IdEmployeesAlerts = Guid.NewGuid(), EmailsToSend = email, SubjecToSend = "A", BodyToSend = "B", AttachPath = "", DateSend = DateTime.Now });

            // sent already: no duplicate by details, but one when the day it was queued counts
            Assert.True(logic.Core.AddAlertEmailToEmployee(Guid.NewGuid(), email, "A", "B", "", false, true, false));
            // With the day-queued flag set, the row already sent counts as a duplicate, so the
            // count stays at 1 while the call still returns true.
            Assert.Single(Db.GetAllAlertsEmailDto().Where(x => x.EmailsToSend == email));
            // With both flags false, only a pending match would count as a duplicate. The sent row
            // does not, so a second row is queued and stays pending.
            Assert.True(logic.Core.AddAlertEmailToEmployee(Guid.NewGuid(), email, "A", "B", "", false, false, false));
            Assert.Equal(2, Db.GetAllAlertsEmailDto().Count(x => x.EmailsToSend == email));

            // pending for the address: any other subject is a duplicate when only the address counts
            Assert.True(logic.Core.AddAlertEmailToEmployee(Guid.NewGuid(), email, "Outro", "Texto", "", true, false, false));
            // The pending row queued just before has a different subject, yet it still blocks the
            // new e-mail when only the address is compared. The count stays at 2.
            Assert.Equal(2, Db.GetAllAlertsEmailDto().Count(x => x.EmailsToSend == email));
            // The same e-mail compared by details finds no pending row with subject "Outro", so a
            // third row is added.
            Assert.True(logic.Core.AddAlertEmailToEmployee(Guid.NewGuid(), email, "Outro", "Texto", "", false, false, false));
            Assert.Equal(3, Db.GetAllAlertsEmailDto().Count(x => x.EmailsToSend == email));
        }

        #endregion

        #region J11 mailbox

        // J11 job test
        [Fact]
        public void MailBoxTellsTheEmployeeOfTheApprovalAndTheSuperiorsOfTheRequest()
        {
            // The superior is added with "0123" as its last argument. The test expects a superior
            // added this way to receive the absence-request message.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            var superior = Db.AddEmployee(department);
            Db.AddSuperior(employee, superior, 1, "0123");
            var logic = NewLogic(employee);

            // An approved-vacation alert writes a message to the employee only. A mark-absences
            // alert writes a message to each superior only. So each side is expected to hold
            // exactly one row.
            logic.Core.MailBox(employee.IdEmployees, Oids.idAlertsTypeApproveVacations, Day, "aprovado");
            logic.Core.MailBox(employee.IdEmployees, Oids.idAlertsTypeMarkAbsences, Day, "");

            // Both messages embed Day in the format produced by
            // SharedUtils.DateTimeToStringOnlyDate.
            var date = SharedUtils.DateTimeToStringOnlyDate(Day);
            var toEmployee = Db.GetMailBoxListDtoByEmployee(employee.IdEmployees, false);
            Assert.Equal("O seu pedido de férias foi aprovado no dia " + date, Assert.Single(toEmployee).Message);
            var toSuperior = Db.GetMailBoxListDtoByEmployee(superior.IdEmployees, false);
            Assert.Equal($"O funcionário {employee.Name}, com o número {employee.Number} submeteu um pedido de ausência na data {date}", Assert.Single(toSuperior).Message);
            // The row read for the superior carries the requesting employee's id in IdEmployees,
            // not the superior's.
            Assert.Equal(employee.IdEmployees, toSuperior[0].IdEmployees);
        }

        [Fact]
        public void MailBoxTellsSuperiorsOfUnmarkedVacationsAndDataChangesAndNothingOfOtherAlerts()
        {
            // The three MailBox calls cover an unmarked-vacation alert, a Guid.Empty type carrying
            // the changed field's name, and a type that is expected to write nothing.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            var superior = Db.AddEmployee(department);
            Db.AddSuperior(employee, superior, 1, "1");
            var logic = NewLogic(employee);

            logic.Core.MailBox(employee.IdEmployees, Oids.idAlertsTypeUnmarkVacations, Day, "");
            logic.Core.MailBox(employee.IdEmployees, Guid.Empty, Day, "morada");
            logic.Core.MailBox(employee.IdEmployees, Oids.idAlertsTypeEmployeesVacationsFaults, Day, "");

            // This read passes true instead of false, and the test expects exactly two messages:
            // the vacation one, and the data-change one with "morada" in parentheses.
            var messages = Db.GetMailBoxListDtoByEmployee(superior.IdEmployees, true).Select(x => x.Message).ToList();
            Assert.Equal(2, messages.Count);
            Assert.Contains(messages, x => x.Contains("desmarcou um dia de férias"));
            Assert.Contains(messages, x => x.Contains("pedido de alteração de dados (morada)"));
            // None of the three calls writes a message to the employee.
            Assert.Empty(Db.GetMailBoxListDtoByEmployee(employee.IdEmployees, true));
        }

        #endregion

        #region J12 alert dispatch

        // J12 job test
        [Fact]
        public void AlertIsQueuedToTheEmployeeWithTheTemplateFilled()
        {
            // The company e-mail is stored encrypted, and the queued row is expected to hold the
            // decrypted address.
            var email = NewEmail();
            var employee = Db.AddEmployee(set: x => x.CompanyEmail = Encrypt(email));
            // The alert is linked to this employee with SendToEmployees set. Its subject and body
            // templates use placeholders that NeedToSendAlert fills from the employee, the date,
            // the reason name and the URL.
            var employeeAlert = AddAlert(employee, Oids.idAlertsTypeEmployeesVacationsFaults, x =>
            {
                x.SendToEmployees = true;
                x.EmployeesSubjectTemplate = "Falta de %employeeName%";
                x.EmployeesBodyTemplate = "%employeeNumber% faltou a %occurrenceDate% (%reasonName%): %url%";
            });
            var logic = NewLogic(employee);

            // Among the trailing string arguments are the page ("Absences.aspx"), the base URL and
            // the reason name ("Consulta"). The %url% placeholder becomes the base followed by the
            // page.
            logic.Core.NeedToSendAlert(employee.IdEmployees, Oids.idAlertsTypeEmployeesVacationsFaults, Day, "", "", "", "", "", Guid.Empty, "", "Absences.aspx", "", "https://portal/", "", "Consulta");

            var queued = Assert.Single(Db.GetAlertsEmailListDtoByEmployeesAlerts(employeeAlert.IdEmployeesAlerts));
            Assert.Equal(email, queued.EmailsToSend);
            Assert.Equal("Falta de " + employee.Name, queued.SubjecToSend);
            // %occurrenceDate% renders Day as year-month-day. %employeeNumber% and %reasonName%
            // take the employee's number and the last argument.
            Assert.Equal($"{employee.Number} faltou a 2031-03-03 (Consulta): https://portal/Absences.aspx", queued.BodyToSend);
        }

        [Fact]
        public void AlertFallsBackToThePersonalEmailAndMobileOfTheEmployee()
        {
            var email = NewEmail();
            var mobile = NewPhone();
            // Company e-mail is set to "a@b", with personal e-mail and mobile filled in. The test
            // expects the e-mail to go to the personal address and the SMS to the personal mobile.
            var employee = Db.AddEmployee(set: x =>
            {
                x.CompanyEmail = Encrypt("a@b");
                x.PersonalEmail = Encrypt(email);
                x.PersonalMobilePhone = Encrypt(mobile);
            });
            var employeeAlert = AddAlert(employee, Oids.idAlertsTypeEmployeesVacationsFaults, x =>
            {
                x.SendToEmployees = true;
                x.SendToEmployeesSMS = true;
            });
            var logic = NewLogic(employee);

            // This call passes no page, base URL or reason name. The empty templates leave only
            // the recipients to check.
            logic.Core.NeedToSendAlert(employee.IdEmployees, Oids.idAlertsTypeEmployeesVacationsFaults, Day, "", "", "", "", "", Guid.Empty, "", "", "", "");

            Assert.Equal(email, Assert.Single(Db.GetAlertsEmailListDtoByEmployeesAlerts(employeeAlert.IdEmployeesAlerts)).EmailsToSend);
            Assert.Equal(mobile, Assert.Single(Db.GetAllAlertsSMSDto().Where(x => x.IdEmployeesAlerts == employeeAlert.IdEmployeesAlerts)).NumberToSend);
        }

        [Fact]
        public void AlertToSuperiorsGoesToThoseDealingWithTheKindOfRequestAndToTheSpecificNumbers()
        {
            // Both superiors have company e-mails but are added with different last arguments, "0"
            // and "1". Only the one added with "0" is expected among the recipients of a
            // mark-absences alert.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            var absencesEmail = NewEmail();
            var absencesSuperior = Db.AddEmployee(department, x => x.CompanyEmail = Encrypt(absencesEmail));
            var vacationsSuperior = Db.AddEmployee(department, x => x.CompanyEmail = Encrypt(NewEmail()));
            Db.AddSuperior(employee, absencesSuperior, 1, "0");
            Db.AddSuperior(employee, vacationsSuperior, 1, "1");
            string first = NewPhone(), second = NewPhone();
            var employeeAlert = AddAlert(employee, Oids.idAlertsTypeMarkAbsences, x =>
            {
                x.SendToSuperior = true;
                x.SuperiorSubjectTemplate = "Pedido de %employeeName%";
                // Specific SMS numbers are separated by ";" with a trailing one. The test expects
                // exactly one SMS row per number and none for the empty piece after the last
                // separator.
                x.SendToSpecificSMS = first + ";" + second + ";";
            });
            var logic = NewLogic(employee);

            logic.Core.NeedToSendAlert(employee.IdEmployees, Oids.idAlertsTypeMarkAbsences, Day, "", "", "", "", "", Guid.Empty, "", "", "", "");

            var queued = Assert.Single(Db.GetAlertsEmailListDtoByEmployeesAlerts(employeeAlert.IdEmployeesAlerts));
            // Superior addresses are joined with a trailing ";". A single recipient therefore
            // still ends in the separator.
            Assert.Equal(absencesEmail + ";", queued.EmailsToSend);
            Assert.Equal("Pedido de " + employee.Name, queued.SubjecToSend);
            var numbers = Db.GetAllAlertsSMSDto().Where(x => x.IdEmployeesAlerts == employeeAlert.IdEmployeesAlerts).Select(x => x.NumberToSend).OrderBy(x => x).ToList();
            // Both lists are sorted so the comparison does not depend on the order in which rows
            // are read.
            Assert.Equal(new[] { first, second }.OrderBy(x => x), numbers);
        }

        [Fact]
        public void AlertApprovedByLevelsGoesToTheNextLevelOnly()
        {
            // Two superiors sit at levels 1 and 2. An approval row at level 1 already exists for
            // the absence id that is passed to NeedToSendAlert.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            var levelOne = Db.AddEmployee(department, x => x.CompanyEmail = Encrypt(NewEmail()));
            var levelTwoEmail = NewEmail();
            var levelTwo = Db.AddEmployee(department, x => x.CompanyEmail = Encrypt(levelTwoEmail));
            Db.AddSuperior(employee, levelOne, 1, "0123");
            Db.AddSuperior(employee, levelTwo, 2, "0123");
            var idAbsence = Guid.NewGuid();
            Db.AddApprovalDto(new ApprovalDto { IdGeneral = idAbsence, TypeOfApproval = "absences", LevelOfApproval = 1 });
            var employeeAlert = AddAlert(employee, Oids.idAlertsTypeMarkAbsences, x => x.SendToSuperior = true);
            var logic = NewLogic(employee);
            // The parameters are changed on the logic's own ParametersDto after it is built, so
            // they only affect this logic.
            var parameters = logic.Parameters.ParametersDto;
            parameters.ApprovalByLevels = true;
            parameters.ApprovalLevelUp = true;
            parameters.ApprovalByLevelsAbsences = true;

            // With approval by levels on for absences, the alert is expected to skip the level
            // already approved. It goes to the level 2 superior only: one e-mail whose address
            // list is level two's address plus ";".
            logic.Core.NeedToSendAlert(employee.IdEmployees, Oids.idAlertsTypeMarkAbsences, Day, "", "", "", "", "", idAbsence, "", "", "", "");

            Assert.Equal(levelTwoEmail + ";", Assert.Single(Db.GetAlertsEmailListDtoByEmployeesAlerts(employeeAlert.IdEmployeesAlerts)).EmailsToSend);
        }

        [Fact]
        public void TemplateWithoutEmployeeIsFilledFromTheVisitorAndTheValuesGiven()
        {
            // A null employee makes ReplaceStringTemplates take the employee name and number from
            // the named arguments and the visitor values from the VisitorDto. The visitor's
            // encrypted e-mail and cellphone come out decrypted.
            var logic = NewLogic(Db.AddEmployee());
            var visitor = new VisitorDto { Number = 42, Name = "Ana", Email = Encrypt("ana@visita.pt"), Phone = "", Cellphone = Encrypt("912000000") };
            var template = "%employeeName% %employeeNumber% %visitorName% %visitorNumber% %visitorEmail% %visitorCellphone% %occurrenceMonth% %occurrenceYear% %occurrenceHour% %movimentFailure% %occurrenceDate%";

            // The occurrence is Day at 09:30, giving "09:30" for the hour, the localized March
            // name for the month and the year for %occurrenceYear%. The id string in the fifth
            // position is expected to render %movimentFailure% as the label shown in the expected
            // text. %occurrenceDate% comes out as the date list passed later.
            var text = logic.Core.ReplaceStringTemplates(null, template, Day.AddHours(9.5), "47dbbf47-5a16-4c7b-85eb-f85f88e83cce", "", "", "", "", visitor, "", "", "", "2031-03-03;2031-03-04", "", number: "7", name: "Rui");

            Assert.Equal($"Rui 7 Ana 42 ana@visita.pt 912000000 {Resx.March} 2031 09:30 P10 (Entrada de trabalho) 2031-03-03;2031-03-04", text);
        }

        #endregion

        #region J13 absences

        // J13 job test
        [Fact]
        public void AbsenceOverAPeriodIsAddedForEachScheduledDay()
        {
            // Days 3 and 4 of the month are Day and the day after. The period runs from Day's
            // midnight to 23:00 on the next day.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 4 });
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            // The first argument is null for a new absence. The seventh argument is false, so each
            // scheduled day gets its own row cut to the schedule.
            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, Day.AddDays(1).AddHours(23), reason.IdReasons, "Doente", false, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            var stored = Db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day, Day.AddDays(2)).Select(x => x.Absence).OrderBy(x => x.StartDate).ToList();
            // Each day's row is cut to the 09:00 to 18:00 schedule. That is 9 hours less the
            // 1-hour break, giving 8.
            Assert.Equal(new[] { Day.AddHours(9), Day.AddDays(1).AddHours(9) }, stored.Select(x => x.StartDate));
            Assert.Equal(new[] { Day.AddHours(18), Day.AddDays(1).AddHours(18) }, stored.Select(x => x.EndDate));
            Assert.All(stored, x => Assert.Equal(8, x.Hours));
        }

        [Fact]
        public void AbsenceOverAPeriodLeavesOutTheDaysWithoutASchedule()
        {
            // Days 3 and 5 are scheduled and day 4 is not. Over Day through Day+2 only the first
            // and third days get a row.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 5 });
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day.AddDays(2)), reason.IdReasons, "", false, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            Assert.Equal(new[] { Day.AddHours(9), Day.AddDays(2).AddHours(9) }, result.Data.Select(x => x.StartDate));
            // with no scheduled day in the period, nothing is added
            var weekend = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(5), SharedUtils.GetEndDay(Day.AddDays(6)), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.TheEmployeeHasNoDefinedWorkSchedule, weekend.ErrorType);
        }

        [Fact]
        public void AbsenceSplitIntoDaysIsFiledOnTheScheduleDayOfEachDate()
        {
            // No fixed periods or day list here. The schedule is given directly for Day through
            // the next day.
            var employee = Db.AddEmployee();
            // the schedule's day starts at 05:00, so each date's 00:00 lies in the day before
            var schedule = Db.AddSchedule(startDay: 5, breakFrom: 13, breakTo: 14);
            Db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day, Day.AddDays(1));
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            // The period is Day's midnight to the end of Day+1. Each midnight falls in the
            // previous schedule day, yet the rows are still filed on the calendar dates, from
            // 09:00 for 8 hours each.
            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day.AddDays(1)), reason.IdReasons, "", false, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            // Reading from Day-1 makes sure no row filed on the day before is missed.
            var stored = Db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day.AddDays(-1), Day.AddDays(2)).Select(x => x.Absence).OrderBy(x => x.StartDate).ToList();
            Assert.Equal(new[] { Day, Day.AddDays(1) }, stored.Select(x => x.DateOfProccess));
            Assert.Equal(new[] { Day.AddHours(9), Day.AddDays(1).AddHours(9) }, stored.Select(x => x.StartDate));
            Assert.All(stored, x => Assert.Equal(8, x.Hours));
        }

        [Fact]
        public void AbsenceOverConsecutiveDaysWithoutScheduleTakesTheMiddleOfEachDay()
        {
            // No schedule is given. The seventh argument is true, so three whole days from Day to
            // the end of Day+2 give three rows of one day each.
            var employee = Db.AddEmployee();
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day.AddDays(2)), reason.IdReasons, "", true, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            Assert.Equal(3, result.Data.Count);
            var stored = Db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day, Day.AddDays(3)).Select(x => x.Absence).ToList();
            Assert.Equal(3, stored.Count);
            Assert.All(stored, x =>
            {
                Assert.Equal(1, x.NumberDays);
                // Each row starts at noon of its processing date, within a second. Its comment
                // begins with the "Criada em " prefix.
                Assert.Equal(x.DateOfProccess.AddHours(12), x.StartDate, TimeSpan.FromSeconds(1));
                Assert.StartsWith("Criada em ", x.Comments);
            });
        }

        [Fact]
        public void AbsenceWithinADayIsCutToTheScheduleAndLeavesOutTheBreak()
        {
            // Days 3 and 4 are scheduled. The first request runs from 07:00 to 20:00, beyond the
            // schedule on both ends.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 4 });
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            // The request is cut to the 09:00 to 18:00 schedule, giving 8 hours, as in the single
            // row asserted next.
            var wholeDay = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(7), Day.AddHours(20), reason.IdReasons, "", false, "", "");
            Assert.True(wholeDay.Success, wholeDay.ErrorMessage);
            var absence = Assert.Single(wholeDay.Data);
            Assert.Equal(Day.AddHours(9), absence.StartDate);
            Assert.Equal(Day.AddHours(18), absence.EndDate);
            Assert.Equal(8, absence.Hours);

            // over the lunch break (13:00 to 14:00)
            var acrossBreak = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(12), Day.AddDays(1).AddHours(15.5), reason.IdReasons, "", false, "", "");
            Assert.True(acrossBreak.Success, acrossBreak.ErrorMessage);
            Assert.Equal(2, acrossBreak.Data[0].Hours);
            Assert.Equal(30, acrossBreak.Data[0].Minutes);
        }

        [Fact]
        public void AbsenceOfAnUnknownReasonOrEmployeeIsRefused()
        {
            // A random reason id or a random employee id makes CheckAbsencesToAddOrEdit return the
            // matching not-found error.
            var employee = Db.AddEmployee();
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            var noReason = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, Day.AddHours(2), Guid.NewGuid(), "", true, "", "");
            Assert.Equal(ErrorType.ReasonForAbsenceNotFound, noReason.ErrorType);

            var noEmployee = logic.Core.CheckAbsencesToAddOrEdit(null, Guid.NewGuid(), Day, Day.AddHours(2), reason.IdReasons, "", true, "", "");
            Assert.Equal(ErrorType.EmployeeNotFound, noEmployee.ErrorType);
        }

        [Fact]
        public void AbsenceOverlappingAnotherIsRefusedButNotOneOverASystemFault()
        {
            // A partial system fault is filed from 09:00 to 10:00 on Day, the only scheduled day.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            var reason = Db.AddReason();
            var logic = NewLogic(employee);
            logic.Core.AddAbsence(employee.IdEmployees, Oids.idReasonsSystemFaultPartial, Day, Day.AddHours(9), Day.AddHours(10), TimeSpan.FromHours(1));

            // An absence from 09:00 to 11:00 covers the fault and is still accepted, so
            // system-fault rows do not count as overlaps.
            var overFault = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(11), reason.IdReasons, "", false, "", "");
            Assert.True(overFault.Success, overFault.ErrorMessage);

            // This clash is with the 09:00 to 11:00 absence just stored. Starting at 10:00
            // overlaps its second hour.
            var overlapping = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(10), Day.AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ThereAlreadyAreAbsencesInSelectedPeriodOfTime, overlapping.ErrorType);

            // The whole 09:30 to 10:30 request lies inside the stored 09:00 to 11:00 absence and
            // is refused as well.
            var inside = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9.5), Day.AddHours(10.5), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ThereAlreadyAreAbsencesInSelectedPeriodOfTime, inside.ErrorType);
        }

        [Fact]
        public void AbsenceOverVacationsIsRefusedUnlessItsReasonDeletesTheVacationDay()
        {
            // Day holds a vacation, and the resume shows 1 of 22 days used. Both reasons have no
            // contingent, and only the second has DeleteVacationDay.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            var vacation = Db.AddVacation(employee, Day);
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22, Used = 1 });
            var reason = Db.AddReason();
            var deletingReason = Db.AddReason(x => x.DeleteVacationDay = true);
            var logic = NewLogic(employee);

            var refused = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ExistHolidaysInSelectedPeriod, refused.ErrorType);

            // With the deleting reason, the absence is accepted, the vacation row is removed and
            // the resume's used days fall from 1 to 0.
            var deleting = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), deletingReason.IdReasons, "", false, "", "");
            Assert.True(deleting.Success, deleting.ErrorMessage);
            Assert.Null(Db.GetVacationDto(vacation.IdVacations));
            Assert.Equal(0, Db.GetVacationResumeDtoByEmployeeAndYear(employee.IdEmployees, Day.Year).Used);
        }

        [Fact]
        public void AbsenceShorterOrLongerThanItsReasonAllowsIsRefused()
        {
            // No schedule is given. The seventh argument is true for both requests.
            var employee = Db.AddEmployee();
            var minDays = Db.AddReason(x => x.MinDuration = 2);
            var maxMinutes = Db.AddReason(x => x.MaxDurationMinutes = 60);
            var logic = NewLogic(employee);

            // Day from 00:00 to 20:00 is one day, below the reason's MinDuration of 2.
            var tooShort = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, Day.AddHours(20), minDays.IdReasons, "", true, "", "");
            Assert.Equal(ErrorType.AbsenceMinimumDurationNotMet, tooShort.ErrorType);

            // From 09:00 to 11:00 is 120 minutes, over the reason's MaxDurationMinutes of 60.
            var tooLong = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(11), maxMinutes.IdReasons, "", true, "", "");
            Assert.Equal(ErrorType.AbsenceMaxMinutesExceeded, tooLong.ErrorType);
        }

        [Fact]
        public void AbsenceNeedsAScheduledDayThatIsNoHolidayOfTheEmployee()
        {
            // Days 3, 4 and 5 are scheduled. Day 4 is a holiday of the employee's department. Day
            // 5 is a holiday only of another department.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            AddSchedule(employee, Day, new[] { 3, 4, 5 });
            Db.AddHolidayDto(new HolidayDto { Year = Day.Year, Month = Day.Month, Day = 4, IdDepartment = department.IdDepartment });
            Db.AddHolidayDto(new HolidayDto { Year = Day.Year, Month = Day.Month, Day = 5, IdDepartment = Db.AddDepartment().IdDepartment });
            var reason = Db.AddReason();
            var onHolidaysReason = Db.AddReason(x => x.AddAbsencesOnHolidaysIfHaveSchedule = true);
            var logic = NewLogic(employee);

            // Day+3 is day 6, outside the schedule, so the request is refused.
            var unscheduled = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(3).AddHours(9), Day.AddDays(3).AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.TheEmployeeHasNoDefinedWorkSchedule, unscheduled.ErrorType);

            // Day+1 is scheduled but is a holiday of the employee's department. With an ordinary
            // reason it is refused with the same error as a day without a schedule.
            var holiday = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(9), Day.AddDays(1).AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.TheEmployeeHasNoDefinedWorkSchedule, holiday.ErrorType);

            // A reason with AddAbsencesOnHolidaysIfHaveSchedule accepts the same scheduled
            // holiday.
            var onHolidays = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(9), Day.AddDays(1).AddHours(12), onHolidaysReason.IdReasons, "", false, "", "");
            Assert.True(onHolidays.Success, onHolidays.ErrorMessage);

            // A holiday of another department does not affect this employee.
            var otherDepartmentHoliday = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(2).AddHours(9), Day.AddDays(2).AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.True(otherDepartmentHoliday.Success, otherDepartmentHoliday.ErrorMessage);
        }

        [Fact]
        public void AbsenceOfAReasonWithSeparateFixedPeriodsIsSplitIntoThem()
        {
            // The schedule has fixed periods from 10:00 to 12:00 and 15:00 to 17:00. The reason
            // adjusts to them and separates them.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 }, true);
            var reason = Db.AddReason(x =>
            {
                x.AdjustFixedPeriod = 1;
                x.SeparateFixedPeriod = 1;
            });
            // the contingent counts the 4 hours that the two absences store
            AddContingent(employee, false, 240, reason);
            var logic = NewLogic(employee);

            // The request covers 09:00 to 18:00. It becomes two rows, one per fixed period,
            // instead of a single one.
            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), reason.IdReasons, "", false, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            Assert.Equal(new[] { Day.AddHours(10), Day.AddHours(15) }, result.Data.Select(x => x.StartDate));
            Assert.Equal(new[] { Day.AddHours(12), Day.AddHours(17) }, result.Data.Select(x => x.EndDate));
            Assert.Equal(2, Db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day, Day.AddDays(1)).Count);
        }

        [Fact]
        public void AbsenceEditedToAReasonWithSeparateFixedPeriodsIsReplacedByThem()
        {
            // The reason is the same as in the previous test. The existing absence was filed with
            // another reason from 09:00 to 12:00.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 }, true);
            var reason = Db.AddReason(x =>
            {
                x.AdjustFixedPeriod = 1;
                x.SeparateFixedPeriod = 1;
            });
            var logic = NewLogic(employee);
            var absence = logic.Core.AddAbsence(employee.IdEmployees, Db.AddReason().IdReasons, Day, Day.AddHours(9), Day.AddHours(12), TimeSpan.FromHours(3));
            // IsNew is set to false so CheckAbsencesToAddOrEdit treats the passed absence as an
            // edit.
            absence.IsNew = false;

            var result = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), reason.IdReasons, "", false, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            // After the edit, Day holds only the two fixed-period rows, starting at 10:00 and
            // 15:00. The 09:00 row is no longer there.
            var stored = Db.GetAbsencesWithReasonListDto(new List<Guid> { employee.IdEmployees }, Day, Day.AddDays(1)).Select(x => x.Absence).OrderBy(x => x.StartDate);
            Assert.Equal(new[] { Day.AddHours(10), Day.AddHours(15) }, stored.Select(x => x.StartDate));
        }

        [Fact]
        public void AbsenceOnALockedDayIsRefused()
        {
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            // A work resume for Day with Closed set makes any absence on that day refused.
            Db.AddWorkResume(employee.IdEmployees, Day, x => x.Closed = true);
            var reason = Db.AddReason();
            var logic = NewLogic(employee);

            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(12), reason.IdReasons, "", false, "", "");

            Assert.Equal(ErrorType.ValidatedDayItIsNotPossibleToMakeChanges, result.ErrorType);
        }

        [Fact]
        public void AbsenceBeyondTheDaysOfItsReasonContingentIsRefused()
        {
            // The contingent counts days, with a total of 1 for the year.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 4 });
            var reason = Db.AddReason();
            var value = AddContingent(employee, true, 1, reason);
            var logic = NewLogic(employee);

            // The first morning on Day uses the one day.
            var first = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.True(first.Success, first.ErrorMessage);
            Assert.Equal(1, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            var second = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(9), Day.AddDays(1).AddHours(12), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ReasonContingentLimitExceeded, second.ErrorType);
            // The error message is the localized text, then the employee number, a dash and the
            // contingent's name, which is "Contingente" from AddContingent.
            Assert.Equal($"{Resx.ReasonContingentLimitExceededForTheEmployeeNumber} {employee.Number} - Contingente", second.ErrorMessage);
        }

        [Fact]
        public void AbsenceEditedWithinTheMinutesOfItsContingentDoesNotCountItself()
        {
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            var reason = Db.AddReason();
            // The contingent counts minutes, with a total of 150.
            var value = AddContingent(employee, false, 150, reason);
            var logic = NewLogic(employee);

            // 12:00 to 15:00 less the break from 13:00 to 14:00
            var added = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(12), Day.AddHours(15), reason.IdReasons, "", false, "", "");
            Assert.True(added.Success, added.ErrorMessage);
            // From 12:00 to 15:00 is 3 hours less the 1-hour break, which is 120 minutes.
            Assert.Equal(120, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            var absence = added.Data[0];
            absence.IsNew = false;
            // Stretching the same absence to 15:30 gives 150 minutes. If the absence's own 120
            // were counted again, the total would be 270 and the edit would fail.
            var edited = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day.AddHours(12), Day.AddHours(15.5), reason.IdReasons, "", false, "", "");
            Assert.True(edited.Success, edited.ErrorMessage);
            Assert.Equal(150, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            // A further 30 minutes would bring the total to 180, over the 150 limit.
            var beyond = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(16), Day.AddHours(16.5), reason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ReasonContingentLimitExceeded, beyond.ErrorType);
        }

        [Fact]
        public void MinuteContingentCountsWhatAnAbsenceThatIsNotSplitStores()
        {
            // Fixed periods are on, and the reason adjusts to them. It does not separate them, so
            // each request is stored as a single row.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 4 }, true);
            var reason = Db.AddReason(x => x.AdjustFixedPeriod = 1);
            var value = AddContingent(employee, false, 420, reason);
            var logic = NewLogic(employee);

            // 10:00 to 17:00, the fixed periods, less the break from 13:00 to 14:00
            var wholeDay = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), reason.IdReasons, "", false, "", "");
            Assert.True(wholeDay.Success, wholeDay.ErrorMessage);
            // stored once, on the day it starts, from 16:00 to the end of the fixed period at 17:00
            var overnight = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(16), Day.AddDays(2).AddHours(10), reason.IdReasons, "", false, "", "");
            Assert.True(overnight.Success, overnight.ErrorMessage);

            // A minute contingent of 420 thus ends exactly full: 360 plus 60.
            Assert.Equal(420, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);
        }

        [Fact]
        public void ContingentsCountWhatEachPartOfAnAbsenceStores()
        {
            // Two contingents are linked to the same reason: 780 minutes and 3 days.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3, 4, 5, 6 }, true);
            var reason = Db.AddReason(x => x.AdjustFixedPeriod = 1);
            var minutes = AddContingent(employee, false, 780, reason);
            var days = AddContingent(employee, true, 3, reason);
            var logic = NewLogic(employee);

            // two days of 10:00 to 17:00 less the break, not the 8 expected hours of each
            var split = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day.AddDays(1)), reason.IdReasons, "", false, "", "");
            Assert.True(split.Success, split.ErrorMessage);
            // stored once, on the day it starts, from 16:00 to 17:00: one day, though it ends on the next
            var overnight = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddDays(2).AddHours(16), Day.AddDays(3).AddHours(10), reason.IdReasons, "", false, "", "");
            Assert.True(overnight.Success, overnight.ErrorMessage);

            Assert.Equal(780, Db.GetEmployeeContingentValueDto(minutes.IdEmployeesContingentValues).Used);
            Assert.Equal(3, Db.GetEmployeeContingentValueDto(days.IdEmployeesContingentValues).Used);
        }

        [Fact]
        public void ContingentOfAReasonThatTheLogicDoesNotHoldCountsTheScheduleHours()
        {
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 }, true);
            // The logic is built before the reason is added. This is the case the test name
            // describes, where the reason is not among those the logic holds.
            var logic = NewLogic(employee);
            var reason = Db.AddReason(x => x.AdjustFixedPeriod = 1);
            AddContingent(employee, false, 420, reason);

            // 09:00 to 18:00 less the break: 480 minutes, not the 360 of the fixed periods
            string warnings = logic.Core.CheckReasonsContingent(employee.IdEmployees.ToString(), employee.Number.ToString(), reason.IdReasons.ToString(), Day.AddHours(9), Day.AddHours(18), false, true, false, "");

            Assert.Equal($"{Resx.ReasonContingentLimitExceededForTheEmployeeNumber} {employee.Number} - Contingente", warnings);
        }

        [Fact]
        public void AbsenceThatChangesReasonGivesBackTheContingentOfThePreviousReason()
        {
            // The previous reason has a 5-day contingent. A third reason has a contingent of 0
            // days, so any use of it is over the limit.
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            var previousReason = Db.AddReason();
            var value = AddContingent(employee, true, 5, previousReason);
            var newReason = Db.AddReason();
            var fullReason = Db.AddReason();
            AddContingent(employee, true, 0, fullReason);
            var logic = NewLogic(employee);
            // A morning on Day with the previous reason uses 1 of its 5 days.
            var added = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(12), previousReason.IdReasons, "", false, "", "");
            Assert.Equal(1, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            var absence = added.Data[0];
            absence.IsNew = false;
            // an edit that is refused keeps the previous reason's contingent
            var refused = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day.AddHours(9), Day.AddHours(12), fullReason.IdReasons, "", false, "", "");
            Assert.Equal(ErrorType.ReasonContingentLimitExceeded, refused.ErrorType);
            Assert.Equal(1, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            // The switch to a reason with no contingent succeeds. It returns the day to the
            // previous contingent (used goes back to 0) and stores the new reason on the row.
            var edited = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day.AddHours(9), Day.AddHours(12), newReason.IdReasons, "", false, "", "");

            Assert.True(edited.Success, edited.ErrorMessage);
            Assert.Equal(0, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);
            Assert.Equal(newReason.IdReasons, Db.GetAbsenceDto(absence.IdAbsences).Reason);
        }

        [Fact]
        public void AbsenceThatChangesReasonGivesBackTheMinutesItStored()
        {
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            var previousReason = Db.AddReason();
            // Two absences with the previous reason use 60 minutes (09:00 to 10:00) and 120
            // minutes (12:00 to 15:00 less the break), for 180.
            var value = AddContingent(employee, false, 300, previousReason);
            var newReason = Db.AddReason();
            var logic = NewLogic(employee);
            logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(10), previousReason.IdReasons, "", false, "", "");
            var absence = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(12), Day.AddHours(15), previousReason.IdReasons, "", false, "", "").Data[0];
            Assert.Equal(180, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);

            absence.IsNew = false;
            // Moving the second absence to the new reason gives back its 120 minutes. The first
            // absence's 60 stay.
            var edited = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day.AddHours(12), Day.AddHours(15), newReason.IdReasons, "", false, "", "");

            Assert.True(edited.Success, edited.ErrorMessage);
            Assert.Equal(60, Db.GetEmployeeContingentValueDto(value.IdEmployeesContingentValues).Used);
        }

        [Fact]
        public void AbsenceEditedOverMoreThanOneDayIsRefused()
        {
            var employee = Db.AddEmployee();
            var reason = Db.AddReason();
            var logic = NewLogic(employee);
            // The stored absence lasts one hour on Day. The edit then asks for Day through Day+2.
            var absence = logic.Core.AddAbsence(employee.IdEmployees, reason.IdReasons, Day, Day.AddHours(9), Day.AddHours(10), TimeSpan.FromHours(1));

            var result = logic.Core.CheckAbsencesToAddOrEdit(absence, employee.IdEmployees, Day, Day.AddDays(2), absence.Reason, "", true, "", "");

            Assert.Equal(ErrorType.CannotSelectMoreThanOneDayToEditAbsence, result.ErrorType);
        }

        [Fact]
        public void AbsenceDiscountedFromVacationsNeedsVacationDaysLeft()
        {
            var employee = Db.AddEmployee();
            AddSchedule(employee, Day, new[] { 3 });
            // DiscountFromVacations is set, and the employee has no vacation resume, so no days
            // are available for the whole scheduled day.
            var reason = Db.AddReason(x => x.DiscountFromVacations = 1);
            var logic = NewLogic(employee);

            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), reason.IdReasons, "", false, "", "");

            Assert.Equal(ErrorType.CannotSelectMoreDaysThanTheDaysYouHaveAvailable, result.ErrorType);
        }

        [Fact]
        public void AbsenceNotApprovedWaitsForApprovalAndTellsTheSuperiors()
        {
            // The superior is added with "0". NewLogic with false sets AdminApproval to 0, so the
            // absence is not approved on creation.
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            var superior = Db.AddEmployee(department);
            Db.AddSuperior(employee, superior, 1, "0");
            var reason = Db.AddReason();
            var logic = NewLogic(employee, false);

            // A whole Day is requested with the seventh argument true.
            var result = logic.Core.CheckAbsencesToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day), reason.IdReasons, "", true, "", "");

            Assert.True(result.Success, result.ErrorMessage);
            var absence = Assert.Single(result.Data);
            // The pending absence is expected to leave four traces: the row with Approved false,
            // an approval row of type "absences", a tracking request and a mailbox message to the
            // superior.
            Assert.False(Db.GetAbsenceDto(absence.IdAbsences).Approved);
            Assert.Equal("absences", Db.GetApprovalDtoByIdGeneral(absence.IdAbsences).TypeOfApproval);
            Assert.NotNull(Db.GetTrackingRequestDtoByIdGeneral(absence.IdAbsences));
            Assert.Contains("submeteu um pedido de ausência", Assert.Single(Db.GetMailBoxListDtoByEmployee(superior.IdEmployees, false)).Message);
        }

        [Fact]
        public void AbsenceIsAddedInBothFormsWithItsJustificationAndUpdated()
        {
            var employee = Db.AddEmployee();
            var logic = NewLogic(employee);
            // A temporary text file stands in as the justification. The finally block deletes it
            // whether the assertions pass or not.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(file, "atestado");
            try
            {
                // The duration of 1.5 hours is stored as 1 hour and 30 minutes. The justification
                // row keeps only the file's name, not its path.
                var added = logic.Core.AddAbsence(employee.IdEmployees, Db.AddReason().IdReasons, Day, Day.AddHours(9), Day.AddHours(10.5), TimeSpan.FromHours(1.5), "Consulta", absenceJustificationPath: file);
                var stored = Db.GetAbsenceDto(added.IdAbsences);
                Assert.Equal(1, stored.Hours);
                Assert.Equal(30, stored.Minutes);
                Assert.Equal(Path.GetFileName(file), Assert.Single(Db.GetAbsencesJustificationListDtoByAbsence(added.IdAbsences)).JustificationName);

                var otherReason = Db.AddReason();
                // UpdateAbsence rewrites reason, times, duration and comment on the existing row
                // and returns a non-null value.
                var updated = logic.Core.UpdateAbsence(added.IdAbsences, employee.IdEmployees, otherReason.IdReasons, Day, Day.AddHours(9), Day.AddHours(11), TimeSpan.FromHours(2), "Exame");
                Assert.NotNull(updated);
                stored = Db.GetAbsenceDto(added.IdAbsences);
                Assert.Equal(otherReason.IdReasons, stored.Reason);
                Assert.Equal("Exame", stored.Comments);
                Assert.Equal(2, stored.Hours);

                // The DTO overload stores the absence as given, already approved.
                var direct = logic.Core.AddAbsence(new AbsenceDto { IdEmployees = employee.IdEmployees, Reason = otherReason.IdReasons, DateOfProccess = Day.AddDays(1), StartDate = Day.AddDays(1).AddHours(9), EndDate = Day.AddDays(1).AddHours(10), Approved = true, ApprovedBySuperior = true });
                Assert.NotNull(Db.GetAbsenceDto(direct.IdAbsences));
                // Updating an id that no row holds returns null.
                Assert.Null(logic.Core.UpdateAbsence(Guid.NewGuid(), employee.IdEmployees, otherReason.IdReasons, Day, Day, Day, TimeSpan.Zero));
            }
            finally
            {
                File.Delete(file);
            }
        }

        #endregion

        #region J14 vacations

        // J14 job test
        [Fact]
        public void VacationsOverAPeriodAreAddedAndCountedInTheResume()
        {
            // The resume has 22 days. VacationsWithoutSchedule lets days count with no schedule
            // given.
            var employee = Db.AddEmployee();
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            var logic = NewLogic(employee);
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;

            // From Day to Day+2 at midnight gives three full-day vacation rows, so the third day
            // is counted although the end has no time.
            var result = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day, Day.AddDays(2), Oids.idVacationsDay, "Verão", "");

            Assert.True(result.Success, result.ErrorMessage);
            Assert.Equal(3, result.Data.Count);
            Assert.Equal(3, Db.GetVacationListDto(new List<Guid> { employee.IdEmployees }, Day, SharedUtils.GetEndDay(Day.AddDays(2))).Sum(x => x.NumberDays));
            // GetVacationResumeDto reflects the 3 days just used.
            Assert.Equal(3, logic.Core.GetVacationResumeDto(employee.IdEmployees, Day.Year).Used);
        }

        [Fact]
        public void VacationResumeOfANewYearIsMadeFromThePreviousYearAndTheVacationsHeld()
        {
            // The previous year's resume has 22 total, 21 used and 3 older days approved. The new
            // year has no resume yet.
            var employee = Db.AddEmployee();
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year - 1, Total = 22, Used = 21, Older = 3, OlderApproved = true });
            Db.AddVacation(employee, Day);
            Db.AddVacation(employee, Day.AddDays(1), x => { x.NumberDays = 0.5f; x.Approved = false; });
            var logic = NewLogic(employee);

            // The new year's resume keeps the total of 22. The older days become 3 plus the 22 −
            // 21 left over, which is 4, and they are marked not approved.
            var resume = logic.Core.GetVacationResumeDto(employee.IdEmployees, Day.Year);

            Assert.Equal(22, resume.Total);
            Assert.Equal(4, resume.Older);
            Assert.False(resume.OlderApproved);
            // Used adds 1 approved day and 0.5 of an unapproved one, giving 1.5.
            Assert.Equal(1.5f, resume.Used);
            // A second call returns the same resume id, so the first call's resume was stored and
            // is reused.
            Assert.Equal(resume.IdVacationsResume, logic.Core.GetVacationResumeDto(employee.IdEmployees, Day.Year).IdVacationsResume);
        }

        [Fact]
        public void VacationsBeyondTheDaysAvailableAreRefused()
        {
            var employee = Db.AddEmployee();
            // Only 2 days of the year are available. The 5 older days are not approved.
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 2, Older = 5, OlderApproved = false });
            var logic = NewLogic(employee);
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;

            // Three full days need 3, more than the 2 the test expects to be available.
            var result = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day, Day.AddDays(2), Oids.idVacationsDay, "", "");

            Assert.Equal(ErrorType.ThereAreNotEnoughDaysAvailable, result.ErrorType);

            // three mornings take one and a half of the two days
            var mornings = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day, Day.AddDays(2), Oids.idVacationsMorning, "", "");
            Assert.True(mornings.Success, mornings.ErrorMessage);
        }

        [Fact]
        public void VacationsOnDaysNotAllowedToTheEmployeeAreRefused()
        {
            var employee = Db.AddEmployee();
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            // The employee is not allowed vacations from Day to Day+1. A full day on Day falls
            // inside that range.
            Db.AddEmployeeNotAllowVacationDto(new EmployeeNotAllowVacationDto { IdEmployees = employee.IdEmployees, StartDate = Day, EndDate = Day.AddDays(1) });
            var logic = NewLogic(employee);
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;

            var result = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), Oids.idVacationsDay, "", "");

            Assert.Equal(ErrorType.VactionsDaysNotAllowed, result.ErrorType);
        }

        [Fact]
        public void VacationsPastTheLimitOfTheDepartmentAreRefused()
        {
            var department = Db.AddDepartment();
            // Two other employees of the same department already have a vacation on Day. The limit
            // of 1 per department is set after the logic is built.
            var employee = Db.AddEmployee(department);
            Db.AddVacation(Db.AddEmployee(department), Day);
            Db.AddVacation(Db.AddEmployee(department), Day);
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            var logic = NewLogic(employee);
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;
            logic.Parameters.ParametersDto.LimitDepartmentVacations = 1;

            var result = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day), Oids.idVacationsDay, "", "");

            Assert.Equal(ErrorType.ThereAreAlreadyScheduledVacationDaysForAnotherEmployeeInTheSameDepartment, result.ErrorType);
        }

        [Fact]
        public void HalfDayVacationsTakeHalfTheScheduleOrFixedHoursWithoutOne()
        {
            var employee = Db.AddEmployee();
            // Only Day is scheduled. The morning request from 09:00 to 13:00 is expected to be
            // stored as is, as half a day.
            AddSchedule(employee, Day, new[] { 3 });
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            var logic = NewLogic(employee);

            var morning = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(13), Oids.idVacationsMorning, "", "");
            Assert.True(morning.Success, morning.ErrorMessage);
            var vacation = Assert.Single(morning.Data);
            Assert.Equal(0.5f, vacation.NumberDays);
            Assert.Equal(Day.AddHours(9), vacation.StartDate);
            Assert.Equal(Day.AddHours(13), vacation.EndDate);

            // Day+1 has no schedule. With VacationsWithoutSchedule the afternoon is stored from
            // 14:00 to 18:00.
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;
            var afternoon = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1).AddHours(14), Day.AddDays(1).AddHours(18), Oids.idVacationsAfternoon, "", "");
            Assert.True(afternoon.Success, afternoon.ErrorMessage);
            Assert.Equal(Day.AddDays(1).AddHours(14), afternoon.Data[0].StartDate);
            Assert.Equal(Day.AddDays(1).AddHours(18), afternoon.Data[0].EndDate);
            // Two half days give 1 used day.
            Assert.Equal(1, logic.Core.GetVacationResumeDto(employee.IdEmployees, Day.Year).Used);
        }

        [Fact]
        public void VacationsOnAHolidayOfTheEmployeeCountNoDay()
        {
            var department = Db.AddDepartment();
            var employee = Db.AddEmployee(department);
            AddSchedule(employee, Day, new[] { 3 });
            // Day is a holiday of the employee's department and also the only scheduled day.
            Db.AddHolidayDto(new HolidayDto { Year = Day.Year, Month = Day.Month, Day = Day.Day, IdDepartment = department.IdDepartment });
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            var logic = NewLogic(employee);

            var result = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddHours(9), Day.AddHours(18), Oids.idVacationsDay, "", "");

            Assert.Equal(ErrorType.HalfDayVacations, result.ErrorType);
        }

        [Fact]
        public void VacationsOverOtherVacationsOrAbsencesOrOfAnUnknownKindAreRefused()
        {
            // Day holds a vacation, and Day+1 an absence from 09:00 to 10:00. No vacation resume
            // or schedule is given.
            var employee = Db.AddEmployee();
            Db.AddVacation(employee, Day);
            var logic = NewLogic(employee);
            logic.Core.AddAbsence(employee.IdEmployees, Db.AddReason().IdReasons, Day.AddDays(1), Day.AddDays(1).AddHours(9), Day.AddDays(1).AddHours(10), TimeSpan.FromHours(1));

            var overVacation = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day), Oids.idVacationsDay, "", "");
            Assert.Equal(ErrorType.ThereAreAlreadyHolidaysInThisTimePeriod, overVacation.ErrorType);
            Assert.StartsWith(Resx.ThereAreAlreadyHolidaysInThisTimePeriodForTheEmployeeNumber, overVacation.ErrorMessage);
            // A morning from 10:00 to 12:00 inside the vacation day is refused with the same
            // error.
            var withinVacation = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddHours(10), Day.AddHours(12), Oids.idVacationsMorning, "", "");
            Assert.Equal(ErrorType.ThereAreAlreadyHolidaysInThisTimePeriod, withinVacation.ErrorType);

            var overAbsence = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddDays(1), SharedUtils.GetEndDay(Day.AddDays(1)), Oids.idVacationsDay, "", "");
            // The absence on Day+1 makes a full day refused. The error message starts with the
            // absence text.
            Assert.StartsWith(Resx.AlreadyThereIsAnAbsenceInThisPeriodOfTimeForTheEmployeeNumber, overAbsence.ErrorMessage);

            // A random vacation type id gives the generic error.
            var unknownKind = logic.Core.CheckVacationsToAddOrEdit(null, employee.IdEmployees, Day.AddDays(2), Day.AddDays(2), Guid.NewGuid(), "", "");
            Assert.Equal(ErrorType.Error, unknownKind.ErrorType);
        }

        [Fact]
        public void VacationEditedOverMoreThanOneDayIsRefused()
        {
            var employee = Db.AddEmployee();
            // The stored vacation is passed as the one being edited, over three days.
            var vacation = Db.AddVacation(employee, Day);
            var logic = NewLogic(employee);

            var result = logic.Core.CheckVacationsToAddOrEdit(vacation, employee.IdEmployees, Day, Day.AddDays(2), Oids.idVacationsDay, "", "");

            Assert.False(result.Success);
            Assert.StartsWith(Resx.YouAreTryingToEditYourVacationToIncludeMoreThanOneDay, result.ErrorMessage);
        }

        [Fact]
        public void VacationThatTheDatabaseDoesNotSaveIsAFailure()
        {
            var employee = Db.AddEmployee();
            Db.AddVacationResumeDto(new VacationResumeDto { IdEmployee = employee.IdEmployees, Year = Day.Year, Total = 22 });
            var logic = NewLogic(employee);
            logic.Parameters.ParametersDto.VacationsWithoutSchedule = true;
            // an edit of a vacation that no row holds
            var missing = new VacationDto { IdVacations = Guid.NewGuid(), IsNew = false };

            var result = logic.Core.CheckVacationsToAddOrEdit(missing, employee.IdEmployees, Day, SharedUtils.GetEndDay(Day), Oids.idVacationsDay, "", "");

            Assert.False(result.Success);
            Assert.Equal(ErrorType.Error, result.ErrorType);
        }

        #endregion

        #region J15 tasks and hour package

        // J15 job test
        [Fact]
        public void TasksWithTimeAndTheHourPackageOfTheMonth()
        {
            // The work resume of Day has 1:30 of extra hours, held as a time on a fixed base date.
            // The previous month's package balance is 100.
            var task = Db.AddTask();
            var employee = Db.AddEmployee();
            Db.AddWorkResume(employee.IdEmployees, Day, x => x.ExtraHours = new DateTime(1900, 1, 1, 1, 30, 0));
            Db.AddHourPackageDto(new HourPackageDto { IdEmployee = employee.IdEmployees, Date = Day.AddMonths(-1), Year = Day.Year, Month = Day.Month - 1, Balance = 100 });
            var logic = NewLogic(employee);
            // The partial system fault of 30 minutes, filed by software on Day, is subtracted from
            // the extra hours.
            logic.Core.AddAbsence(employee.IdEmployees, Oids.idReasonsSystemFaultPartial, Day, Day.AddHours(9), Day.AddHours(9.5), TimeSpan.FromMinutes(30), setBySoftware: true);

            // The list starts with an entry of code "0" named "Assiduidade", and it includes the
            // task added here.
            var tasks = logic.Core.GetTaskManagementsWithTime();
            Assert.Equal("0", tasks[0].Code);
            Assert.Equal("Assiduidade", tasks[0].Name);
            Assert.Contains(tasks, x => x.Code == task.Code);

            // Day's package row is 90 − 30 = 60 minutes. The month total is the previous balance
            // of 100 plus 60, giving 160.
            Assert.True(logic.Core.ResumePackageHours(employee.IdEmployees, Day));
            var resume = Assert.Single(Db.GetHourPackageResumeListDto(new List<Guid> { employee.IdEmployees }, Day, SharedUtils.GetEndDay(Day)));
            Assert.Equal(60, resume.Minutes);
            Assert.Equal(160, logic.Core.GetTotalPackageHours(employee.IdEmployees, Day));
        }

        [Fact]
        public void HourPackageOfTheMonthIsKeptWithinTheEmployeesMonthLimits()
        {
            // The month total is capped at 100 minutes above zero and at 60 below it.
            var employee = Db.AddEmployee();
            Db.AddEmployeeParameter(employee.IdEmployees, "HourPackageMaxMonthMinutes", "100");
            Db.AddEmployeeParameter(employee.IdEmployees, "HourPackageMaxMonthMinutesNegative", "60");
            // March days add up to 90 + 30 = 120, so the total is capped at 100. April days add up
            // to −120, so the total is capped at −60.
            AddPackageDay(employee, Day, 90);
            AddPackageDay(employee, Day.AddDays(1), 30);
            var april = new DateTime(2031, 4, 7);
            AddPackageDay(employee, april, -90);
            AddPackageDay(employee, april.AddDays(1), -30);
            var logic = NewLogic(employee);

            Assert.Equal(100, logic.Core.GetTotalPackageHours(employee.IdEmployees, Day));
            Assert.Equal(-60, logic.Core.GetTotalPackageHours(employee.IdEmployees, april));
        }

        [Fact]
        public void HourPackagePassesFromThePreviousMonthUpToTheMonthOrQuarterLimit()
        {
            var employee = Db.AddEmployee();
            // The pass from the previous month is capped at 120, and the quarter pass at 60. Both
            // February and March hold balances of 300.
            Db.AddEmployeeParameter(employee.IdEmployees, "HourPackageMaxMonthPass", "120");
            Db.AddEmployeeParameter(employee.IdEmployees, "HourPackageMaxQuarterPass", "60");
            Db.AddHourPackageDto(new HourPackageDto { IdEmployee = employee.IdEmployees, Date = new DateTime(2031, 2, 1), Year = 2031, Month = 2, Balance = 300 });
            Db.AddHourPackageDto(new HourPackageDto { IdEmployee = employee.IdEmployees, Date = new DateTime(2031, 3, 1), Year = 2031, Month = 3, Balance = 300 });
            var logic = NewLogic(employee);

            // March takes February's 300, capped to the month pass of 120. April takes March's
            // 300, expected as 60, the quarter limit.
            Assert.Equal(120, logic.Core.GetTotalPackageHours(employee.IdEmployees, new DateTime(2031, 3, 10)));
            Assert.Equal(60, logic.Core.GetTotalPackageHours(employee.IdEmployees, new DateTime(2031, 4, 10)));
        }

        [Fact]
        public void HourPackageDayCountsOnlyTheSystemFaultsProcessedOnIt()
        {
            var employee = Db.AddEmployee();
            // The schedule starts its day at 05:00. The 45-minute fault is filed on the next date,
            // not on Day.
            var schedule = Db.AddSchedule(startDay: 5);
            Db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, Day, Day.AddDays(1));
            Db.AddWorkResume(employee.IdEmployees, Day, x => x.ExtraHours = new DateTime(1900, 1, 1, 1, 30, 0));
            var logic = NewLogic(employee);
            var nextDay = Day.AddDays(1);
            logic.Core.AddAbsence(employee.IdEmployees, Oids.idReasonsSystemFaultPartial, nextDay, nextDay.AddHours(9), nextDay.AddHours(9.75), TimeSpan.FromMinutes(45), setBySoftware: true);

            Assert.True(logic.Core.ResumePackageHours(employee.IdEmployees, Day));

            // Day keeps its 90 extra minutes, because the fault filed on the next date is not
            // subtracted.
            Assert.Equal(90, Db.GetHourPackageResumeListDto(new List<Guid> { employee.IdEmployees }, Day, SharedUtils.GetEndDay(Day)).Single().Minutes);
        }

        [Fact]
        public void HourPackageDayIsRewrittenUnlessLocked()
        {
            var employee = Db.AddEmployee();
            // Day already has a package row of 10 minutes. Its work resume shows 45 extra minutes.
            Db.AddWorkResume(employee.IdEmployees, Day, x => x.ExtraHours = new DateTime(1900, 1, 1, 0, 45, 0));
            AddPackageDay(employee, Day, 10);
            var logic = NewLogic(employee);

            // The row is rewritten to 45.
            Assert.True(logic.Core.ResumePackageHours(employee.IdEmployees, Day));
            var day = Assert.Single(Db.GetHourPackageResumeListDto(new List<Guid> { employee.IdEmployees }, Day, SharedUtils.GetEndDay(Day)));
            Assert.Equal(45, day.Minutes);

            // Once the row is locked and set to 5, ResumePackageHours returns false and leaves it
            // at 5.
            day.Locked = true;
            day.Minutes = 5;
            Db.UpdateHourPackageResumeDto(day);
            Assert.False(logic.Core.ResumePackageHours(employee.IdEmployees, Day));
            Assert.Equal(5, Db.GetHourPackageResumeDto(day.IdHoursPackageResume).Minutes);
        }

        #endregion

        #region Rows of the tests

        /// <summary>The logic of a new user of the employee; an admin approver unless told otherwise (no automatic approval either).</summary>
        private Logic NewLogic(EmployeeDto employee, bool adminApproval = true)
        {
            // AdminApproval is 1 by default and 0 when false is passed. Tests that leave it at 1
            // get absences approved on creation.
            return _fixture.NewLogic(employee, x => x.AdminApproval = adminApproval ? 1 : 0);
        }

        /// <summary>
        /// Adds one hour-package day of the given minutes. The positive and negative values used by
        /// the month tests come from here.
        /// </summary>
        private void AddPackageDay(EmployeeDto employee, DateTime day, int minutes)
        {
            Db.AddHourPackageResumeDto(new HourPackageResumeDto { IdEmployee = employee.IdEmployees, Date = day, IdTypeHourPackageReal = Oids.idTypeHoursPackageRealPackageHours, Minutes = minutes });
        }

        /// <summary>
        /// Every template and specific-recipient field starts empty, so a test only sets what it
        /// checks. The alert is stored before the link to the employee, and the link's
        /// IdEmployeesAlerts is the id that the queued e-mails and SMS carry.
        /// </summary>
        private EmployeeAlertDto AddAlert(EmployeeDto employee, Guid idAlertType, Action<AlertDto> set)
        {
            var alert = new AlertDto
            {
                Name = "Alerta",
                IdAlertType = idAlertType,
                Active = true,
                EmployeesSubjectTemplate = "",
                EmployeesBodyTemplate = "",
                SuperiorSubjectTemplate = "",
                SuperiorBodyTemplate = "",
                SendToSpecificEmail = "",
                SendToSpecificSMS = ""
            };
            set(alert);
            Db.AddAlertDto(alert);
            var employeeAlert = new EmployeeAlertDto { IdEmployees = employee.IdEmployees, IdAlerts = alert.IdAlerts };
            Db.AddEmployeeAlertDto(employeeAlert);
            return employeeAlert;
        }

        /// <summary>A contingent of the reason (days or minutes) given to the employee for the year of Day.</summary>
        private EmployeeContingentValueDto AddContingent(EmployeeDto employee, bool inDays, int total, ReasonDto reason)
        {
            // Builds the chain of contingent, link to the reason, employee contingent from January
            // 1st, and a value for the whole year of Day. The value row is returned, since it
            // holds Total and the Used count that tests read back.
            var contingent = new ContingentDto { Name = "Contingente", InDays = inDays };
            Db.AddContingentDto(contingent);
            Db.AddReasonContingentDto(new ReasonContingentDto { IdReasons = reason.IdReasons, IdContingent = contingent.IdContingent });
            var yearStart = new DateTime(Day.Year, 1, 1);
            var employeeContingent = new EmployeeContingentDto { IdEmployees = employee.IdEmployees, IdContingent = contingent.IdContingent, StartDate = yearStart };
            Db.AddEmployeeContingentDto(employeeContingent);
            var value = new EmployeeContingentValueDto { IdEmployeesContingent = employeeContingent.IdEmployeesContingent, IdEmployees = employee.IdEmployees, IdContingent = contingent.IdContingent, StartDate = yearStart, EndDate = new DateTime(Day.Year, 12, 31), Total = total };
            Db.AddEmployeeContingentValueDto(value);
            return value;
        }

        /// <summary>
        /// A schedule from 09:00 to 18:00 with an unpaid break from 13:00 to 14:00 (fixed periods 10:00 to 12:00 and 15:00 to 17:00
        /// when asked), given by the employee's profile to the days of the month.
        /// </summary>
        private ScheduleDto AddSchedule(EmployeeDto employee, DateTime month, IEnumerable<int> days, bool fixedPeriods = false)
        {
            // Schedule times are held as DateTime values on a fixed base date. For example,
            // hour(10) is 10:00 on that date and hour(8) is an 8-hour minimum work time.
            Func<double, DateTime> hour = h => new DateTime(1900, 1, 1).AddHours(h);
            var schedule = Db.AddSchedule(breakFrom: 13, breakTo: 14, set: x =>
            {
                x.FixedStart1 = hour(10);
                x.FixedStop1 = hour(12);
                x.FixedStart2 = hour(15);
                x.FixedStop2 = hour(17);
                x.MinWorkTime = hour(8);
                // Fixed1 and Fixed2 follow fixedPeriods. The fixed times are always set, but they
                // apply only when the flags are true.
                x.Fixed1 = fixedPeriods;
                x.Fixed2 = fixedPeriods;
            });
            // Each day number becomes a date in Day's month. For example, { 3, 4 } gives Day and
            // the day after.
            Db.GiveSchedule(employee.IdEmployees, schedule.IdSchedules, days.Select(x => new DateTime(month.Year, month.Month, x)).ToArray());
            return schedule;
        }

        /// <summary>
        /// Builds a 9-digit number starting with 9. Random.Next excludes its upper bound, so the
        /// eight random digits run from 10000000 to 99999998.
        /// </summary>
        private static string NewPhone()
        {
            return "9" + Numbers.Next(10000000, 99999999);
        }

        /// <summary>
        /// Twelve hex characters of a new Guid keep addresses of different tests apart in the
        /// shared tables.
        /// </summary>
        private static string NewEmail()
        {
            return "p" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@empresa.pt";
        }

        #endregion
    }
}
