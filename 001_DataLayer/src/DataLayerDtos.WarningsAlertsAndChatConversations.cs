/*
 * Reads and writes the data behind statistics, warnings and their documents, pending alert emails,
 * device commands, system audit, the superior's mailbox, two report views and chat conversations
 * in SQL Server. Each query method builds its SQL text, nearly always limited to rows with
 * deletedAt IS NULL, and hands it to GenericRepository. It returns a list, or the first row or
 * null where one record is expected. The chat methods interact only through the database.
 * CreateDirectConversation calls GetDirectConversationBetweenEmployees first and reuses a
 * conversation it finds; otherwise it inserts the conversation row before the participant rows
 * that carry its Id. The chat methods with a try block rethrow any failure as an Exception with a
 * Portuguese message, keeping the original as InnerException.
 */
using DataLayer.Repositories;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using log4net;
using time.track.logic.Dtos;
using System.ComponentModel.DataAnnotations;
using time.track.utils.ReportViewModel;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Returns the first Statistics row whose date falls within the given calendar day, or null
        /// when there is none. The lower bound is the date at midnight and the upper bound comes
        /// from SharedUtils.GetEndDay; BETWEEN includes both ends. The query has no ORDER BY, so
        /// when the day has several rows, which one comes first is not fixed.
        /// </summary>
        public StatisticDto GetStatisticListDtoByDate(DateTime date)
        {
            // SET DATEFORMAT ymd makes SQL Server read the 'yyyy-MM-dd HH:mm:ss' literals as year,
            // month and day whatever the session language is. Most queries in these methods start
            // with it for that reason.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM [Statistics]
                WHERE deletedAt IS NULL
                AND date BETWEEN '{SharedUtils.DateTimeToString(date.Date, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(SharedUtils.GetEndDay(date), "yyyy-MM-dd HH:mm:ss")}';";

            return GenericRepository.QueryCustom<StatisticDto>(sql, null).FirstOrDefault();
        }

        /// <summary>
        /// A warning is returned when it names the employee directly in its idEmployees column, or
        /// when a live EmployeeWarnings row links it to the employee. The link test is an IN
        /// subquery rather than a join, so a warning matched both ways still appears once. Results
        /// are sorted by publishDate, then title.
        /// </summary>
        public List<WarningDto> GetWarningListDtoByEmployee(Guid idEmployee)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM Warnings
                WHERE deletedAt IS NULL
                AND (idEmployees = '{idEmployee}' OR (idWarnings in (SELECT idWarnings FROM EmployeeWarnings WHERE deletedAt IS NULL AND idEmployees = '{idEmployee}')))
                ORDER BY publishDate, title;";

            return GenericRepository.QueryCustom<WarningDto>(sql, null).ToList();
        }

        /// <summary>
        /// Lists the live documents attached to one warning, in no set order.
        /// </summary>
        public List<WarningDocumentDto> GetWarningDocumentListDtoByWarning(Guid idWarning)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM WarningsDocuments
                WHERE deletedAt IS NULL
                AND idWarnings = '{idWarning}';";

            return GenericRepository.QueryCustom<WarningDocumentDto>(sql, null).ToList();
        }

        /// <summary>
        /// Lists the live employee links of one warning; these are the rows that the IN subquery in
        /// GetWarningListDtoByEmployee reads.
        /// </summary>
        public List<EmployeeWarningDto> GetEmployeeWarningListDtoByWarning(Guid idWarning)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM EmployeeWarnings
                WHERE deletedAt IS NULL
                AND idWarnings = '{idWarning}';";

            return GenericRepository.QueryCustom<EmployeeWarningDto>(sql, null).ToList();
        }

        /// <summary>
        /// Lists the live per-employee rows of one warning document.
        /// </summary>
        public List<WarningDocumentEmployeeDto> GetWarningDocumentEmployeeListDtoByWarningDocument(Guid idWarningsDocuments)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM WarningsDocumentsEmployees
                WHERE deletedAt IS NULL
                AND idWarningsDocuments = '{idWarningsDocuments}';";

            return GenericRepository.QueryCustom<WarningDocumentEmployeeDto>(sql, null).ToList();
        }

        /// <summary>
        /// Only alerts still waiting to be sent come back; dateSend IS NULL marks an unsent row.
        /// </summary>
        public List<AlertsEmailDto> GetAlertsEmailListDtoByEmployeesAlerts(Guid idEmployeesAlerts)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM AlertsEmail
                WHERE deletedAt IS NULL AND dateSend IS NULL
                AND idEmployeesAlerts = '{idEmployeesAlerts}';";

            return GenericRepository.QueryCustom<AlertsEmailDto>(sql, null).ToList();
        }

        /// <summary>
        /// The whole emailsToSend value must match exactly, passed as a Dapper parameter, so a
        /// recipient string written in a different order or with different spacing does not match.
        /// Only live, unsent rows are returned.
        /// </summary>
        public List<AlertsEmailDto> GetAlertsEmailListDtoByEmail(string emailsToSend)
        {
            string sql = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM AlertsEmail
                WHERE deletedAt IS NULL AND dateSend IS NULL
                AND emailsToSend = @EmailsToSend;";

            return GenericRepository.QueryCustom<AlertsEmailDto>(sql, new { EmailsToSend = emailsToSend }).ToList();
        }

        /// <summary>
        /// Finds alerts created today with the same recipients, subject and body. Unlike the other
        /// alert lookups it has no dateSend condition, so sent and unsent rows both count. "Today"
        /// is DateTime.Now on the application machine; createdAt is cast to DATE, so its time of
        /// day is ignored.
        /// </summary>
        public List<AlertsEmailDto> GetAlertsEmailListDtoBySendOnDate(string emailsToSend, string subjecToSend, string bodyToSend)
        {
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM AlertsEmail
                WHERE deletedAt IS NULL
                AND emailsToSend = @EmailsToSend AND subjecToSend = @SubjecToSend AND bodyToSend = @BodyToSend AND CAST(createdAt as DATE) = CAST('{DateTime.Now.ToString("yyyy-MM-dd")}' as DATE);";

            return GenericRepository.QueryCustom<AlertsEmailDto>(sql, new { EmailsToSend = emailsToSend, SubjecToSend = subjecToSend, BodyToSend = bodyToSend }).ToList();
        }

        /// <summary>
        /// Applies the same three-field match as GetAlertsEmailListDtoBySendOnDate, but over unsent
        /// rows from any creation day.
        /// </summary>
        public List<AlertsEmailDto> GetAlertsEmailListDtoByDetails(string emailsToSend, string subjecToSend, string bodyToSend)
        {
            string sql = @"
                SET DATEFORMAT ymd;
                SELECT *
                FROM AlertsEmail
                WHERE deletedAt IS NULL AND dateSend IS NULL
                    AND emailsToSend = @EmailsToSend AND subjecToSend = @SubjecToSend AND bodyToSend = @BodyToSend;";

            return GenericRepository.QueryCustom<AlertsEmailDto>(sql, new { EmailsToSend = emailsToSend, SubjecToSend = subjecToSend, BodyToSend = bodyToSend }).ToList();
        }

        /// <summary>
        /// A null or empty device list returns an empty list without reaching the database. The
        /// range runs from startDate at midnight to SharedUtils.GetEndDay(endDate), so both whole
        /// days are covered whatever times are passed. Newest commands come first.
        /// </summary>
        public List<CommandsDeviceDto> GetCommandsDeviceListDtoByDevice(List<Guid> idDeviceList, DateTime startDate, DateTime endDate)
        {
            if (idDeviceList == null || idDeviceList.Count == 0) return new List<CommandsDeviceDto>();

            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM CommandsDevices
                WHERE deletedAt IS NULL
                    AND idDevices IN ({SharedUtils.ListGuidToStringSql(idDeviceList)})
                    AND createdAt BETWEEN '{SharedUtils.DateTimeToString(startDate.Date, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(SharedUtils.GetEndDay(endDate), "yyyy-MM-dd HH:mm:ss")}'
                ORDER BY createdAt DESC;";

            return GenericRepository.QueryCustom<CommandsDeviceDto>(sql, null).ToList();
        }

        /// <summary>
        /// The list must not be null, because Count is read directly. An empty list leaves
        /// filterEmployees blank, so audit rows of every user in the range come back. A non-empty
        /// list keeps only rows whose user belongs to a listed employee. The inner join to Users
        /// also drops audit rows with no matching user. Days are widened as in
        /// GetCommandsDeviceListDtoByDevice, and the newest entries come first.
        /// </summary>
        public List<SystemAuditDto> GetSystemAuditListDtoByEmployees(List<Guid> idEmployeeList, DateTime startDate, DateTime endDate)
        {
            string filterEmployees = idEmployeeList.Count > 0
                ? $"AND u.idEmployees IN ({SharedUtils.ListGuidToStringSql(idEmployeeList)})"
                : string.Empty;

            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT sa.*
                FROM SystemAudit sa
                JOIN Users u ON sa.idUsers = u.idUsers
                WHERE sa.deletedAt IS NULL                    
                    AND sa.date BETWEEN '{SharedUtils.DateTimeToString(startDate.Date, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(SharedUtils.GetEndDay(endDate), "yyyy-MM-dd HH:mm:ss")}'
                    {filterEmployees}
                ORDER BY sa.date DESC;";

            return GenericRepository.QueryCustom<SystemAuditDto>(sql, null).ToList();
        }

        /// <summary>
        /// Reads the rows whose idEmployeesSuperior is the given id. With all false, the extra
        /// condition readed = 0 keeps unread messages only; with all true every live message is
        /// returned. Newest occurrenceDate first.
        /// </summary>
        public List<MailBoxDto> GetMailBoxListDtoByEmployee(Guid idEmployees, bool all)
        {
            string filter = string.Empty;

            if (!all)
            {
                filter = "AND readed = 0";
            }

            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT *
                FROM MailBox
                WHERE deletedAt IS NULL
                  AND idEmployeesSuperior = '{idEmployees}'
                  {filter}
                ORDER BY occurrenceDate DESC";

            return GenericRepository.QueryCustom<MailBoxDto>(sql, null).ToList();
        }

        /// <summary>
        /// Returns one row per employee-profile period that overlaps the range, so an employee can
        /// appear several times, sorted by number and then period start. Only enabled, live
        /// employees are included, and only when their department, employee-profile row and profile
        /// are all live, since all three joins are inner joins. Unlike the day-based methods above,
        /// startDate and endDate are used with their exact times.
        /// </summary>
        public List<ScaleReportViewModel> GetScaleReportViewModelList(
    List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || idEmployeesList.Count == 0)
                return new List<ScaleReportViewModel>();

            string strStartDate = SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss");
            string strEndDate = SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss");

            string allIds = SharedUtils.ListGuidToStringSql(idEmployeesList);

            // The four OR tests cover each way a period from dataInit to dataEnd can overlap the
            // range: it starts inside, it ends inside, or it contains the range's start or end.
            // For a period covering days 1 to 31 and a range of days 10 to 20, the first two tests
            // fail and the third holds, so the row is kept.
            string sql = $@"
                SET DATEFORMAT ymd;

                SELECT 
                    e.idEmployees AS IdEmployee,
                    e.number AS Number,
                    e.name AS Name,
                    d.name AS Department,
                    e.rhEmployeeNumber AS RhEmployeeNumber,
                    p.name AS ProfileName,
                    ep.dataInit AS DataInit,
                    ep.dataEnd AS DataEnd
                FROM Employees e
                JOIN Department d ON e.idDepartment = d.idDepartment AND d.deletedAt IS NULL
                JOIN EmployeeProfile ep ON ep.idEmployee = e.idEmployees AND ep.deletedAt IS NULL
                JOIN Profile p ON p.idProfile = ep.idProfile AND p.deletedAt IS NULL
                WHERE e.deletedAt IS NULL
                    AND e.enable = 1
                    AND e.idEmployees IN ({allIds})
                    AND (
                            (ep.dataInit BETWEEN '{strStartDate}' AND '{strEndDate}')
                        OR  (ep.dataEnd BETWEEN '{strStartDate}' AND '{strEndDate}')
                        OR  ('{strStartDate}' BETWEEN ep.dataInit AND ep.dataEnd)
                        OR  ('{strEndDate}' BETWEEN ep.dataInit AND ep.dataEnd)
                    )
                ORDER BY e.number, ep.dataInit;
                ";

            return GenericRepository.QueryCustom<ScaleReportViewModel>(sql, null).ToList();
        }

        /// <summary>
        /// Lists schedule changes of the given employees within the range. Each is a 'Horário' row
        /// with the schedule before the change as OldValue and the one after as NewValue. A null or
        /// empty list returns an empty list without querying.
        /// </summary>
        public List<ScheduleChangesReportViewModel> GetScheduleChangesReportViewModelList(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            if (idEmployeesList == null || idEmployeesList.Count == 0) return new List<ScheduleChangesReportViewModel>();

            string strStartDate = SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss");
            string strEndDate = SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss");

            string allIds = SharedUtils.ListGuidToStringSql(idEmployeesList);

            // The change date is stored as separate year, month and day numbers. They are joined
            // into a 'yyyymmdd' string, with RIGHT('00' + value, 2) turning month 3 into '03', and
            // cast to DATETIME at midnight; CONVERT style 23 then yields 'yyyy-mm-dd'. Because
            // each built date sits at midnight, a change on endDate's day is kept whatever time
            // endDate carries. A change on startDate's day is dropped if startDate is later than
            // midnight. ORDER BY Date sorts that text, and in yyyy-mm-dd form text order equals
            // date order.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    e.idEmployees AS IdEmployee,
                    e.number AS Number,
                    e.name AS Name,
                    d3.name AS Department,
                    e.rhEmployeeNumber AS RhEmployeeNumber,
                    'Horário' AS TypeChange,
                    s2.name AS OldValue,
                    s.name AS NewValue,
                    CONVERT(varchar(10), 
                        CAST(
                            CAST(sc.year AS CHAR(4)) +
                            RIGHT('00' + LTRIM(sc.month), 2) +
                            RIGHT('00' + LTRIM(sc.day), 2)
                        AS DATETIME), 23) AS Date
                FROM Employees e
                JOIN SchedulesChanges sc ON sc.idEmployee = e.idEmployees AND sc.deletedAt IS NULL
                JOIN Schedules s ON s.idSchedules = sc.idScheduleAfter
                JOIN Schedules s2 ON s2.idSchedules = sc.idScheduleBefore
                JOIN Department d3 ON d3.idDepartment = e.idDepartment AND d3.deletedAt IS NULL
                WHERE e.deletedAt IS NULL
                    AND e.idEmployees IN ({allIds})
                    AND CAST(CAST(sc.year AS CHAR(4)) 
                        + RIGHT('00' + LTRIM(sc.month), 2) 
                        + RIGHT('00' + LTRIM(sc.day), 2) AS DATETIME) BETWEEN '{strStartDate}' AND '{strEndDate}'

                ORDER BY Date;
                ";

            return GenericRepository.QueryCustom<ScheduleChangesReportViewModel>(sql, null).ToList();
        }

        /// <summary>
        /// Returns each live conversation in which the employee has a live participant row and
        /// whose creator exists in Employees, newest lastMessageAt first. The Split columns cut
        /// every row into five objects, in the order of the Type array: creator, last sender,
        /// conversation, last message, other participant. UnreadCount sits after c.* and before
        /// Split3, so it travels with the conversation segment.
        /// </summary>
        public List<ChatConversationAggregateDto> GetChatConversationsByEmployee(Guid idEmployees)
        {
            // p is the requesting employee's own participant row. The first OUTER APPLY takes the
            // message with the latest sendDate. The second takes one participant other than the
            // employee with no ordering, so when there are several others, any one may come back.
            // The unread count covers live messages sent by others that have no ChatMessageReads
            // row for this employee. OUTER APPLY keeps conversations without messages or other
            // participants, leaving those columns null.
            string sql = $@"
                SET DATEFORMAT ymd;
                SELECT 
                    e.*, 
                    '' AS Split1, 
                    e1.*, 
                    '' AS Split2, 
                    c.*, 
                    ISNULL(unread.Count, 0) AS UnreadCount,
                    '' AS Split3, 
                    m.*, 
                    '' AS Split4, 
                    e2.*
                FROM ChatConversations c
                INNER JOIN ChatConversationParticipants p ON c.Id = p.IdChatConversations
                INNER JOIN Employees e ON e.idemployees = c.idEmployeeWhoCreated
                OUTER APPLY (
                    SELECT TOP 1 *
                    FROM ChatMessages m
                    WHERE m.idChatConversations = c.Id
                    ORDER BY m.sendDate DESC
                ) m
                LEFT JOIN Employees e1 ON e1.idEmployees = m.idEmployeeWhoSent
                OUTER APPLY (
                    SELECT TOP 1 p2.*
                    FROM ChatConversationParticipants p2
                    WHERE p2.IdChatConversations = c.Id 
                      AND p2.IdEmployee <> p.IdEmployee
                ) pOther
                LEFT JOIN Employees e2 ON e2.IdEmployees = pOther.IdEmployee
                OUTER APPLY (
                    SELECT COUNT(*) AS Count
                    FROM ChatMessages m2
                    LEFT JOIN ChatMessageReads r ON m2.Id = r.IdChatMessages AND r.idEmployee = p.IdEmployee
                    WHERE m2.IdChatConversations = c.Id 
                      AND m2.idEmployeeWhoSent <> p.IdEmployee
                      AND m2.DeletedAt IS NULL
                      AND r.Id IS NULL
                ) unread

                WHERE 
                    c.deletedAt IS NULL 
                    AND p.DeletedAt IS NULL
                    AND p.idEmployee = '{idEmployees}'
                ORDER BY c.lastMessageAt DESC ";

            // The ?? fallbacks put an empty DTO in place of a null last sender, other participant
            // or last message, so callers can read those three without null checks. Creator and
            // conversation are used as they come.
            var result = GenericRepository.QueryMultipleObjects<ChatConversationAggregateDto>(
                sql,
                new Type[]
                {
            typeof(EmployeeDto),
            typeof(EmployeeDto),
            typeof(ChatConversationDto),
            typeof(ChatMessageDto),
            typeof(EmployeeDto)
                },
                objects => new ChatConversationAggregateDto
                {
                    EmployeeWhoCreated = (EmployeeDto)objects[0],
                    EmployeeWhoSendLastMessage = (EmployeeDto)objects[1] ?? new EmployeeDto(),
                    EmployeeOther = (EmployeeDto)objects[4] ?? new EmployeeDto(),
                    ChatConversation = (ChatConversationDto)objects[2],
                    LastChatMessage = (ChatMessageDto)objects[3] ?? new ChatMessageDto()
                },
                null,
                "Split1,Split2,Split3,Split4"
            );

            return result.ToList();
        }

        /// <summary>
        /// Gives a lighter, paged form of GetChatConversationsByEmployee: conversation fields,
        /// unread count and the latest message's content only. skip and take go into OFFSET ...
        /// FETCH, which SQL Server allows only after an ORDER BY. With skip 20 and take 10, the
        /// 21st to 30th conversations by lastMessageAt, newest first, are returned.
        /// </summary>
        public List<ChatConversationListItemDto> GetChatConversationsByEmployeePaginated(Guid idEmployee, int skip, int take)
        {
            string sql = $@"
        SET DATEFORMAT ymd;
        SELECT 
            c.Id,
            c.Name,
            c.IsGroup,
            c.LastMessageAt,
            ISNULL(unread.Count, 0) AS UnreadCount,
            m.Content AS LastMessage
        FROM ChatConversations c
        INNER JOIN ChatConversationParticipants p ON c.Id = p.IdChatConversations
        OUTER APPLY (
            SELECT TOP 1 m.Content
            FROM ChatMessages m
            WHERE m.idChatConversations = c.Id
            ORDER BY m.sendDate DESC
        ) m
        OUTER APPLY (
            SELECT COUNT(*) AS Count
            FROM ChatMessages m2
            LEFT JOIN ChatMessageReads r ON m2.Id = r.IdChatMessages AND r.idEmployee = p.IdEmployee
            WHERE m2.IdChatConversations = c.Id 
              AND m2.idEmployeeWhoSent <> p.IdEmployee
              AND m2.DeletedAt IS NULL
              AND r.Id IS NULL
        ) unread
        WHERE 
            c.deletedAt IS NULL 
            AND p.DeletedAt IS NULL
            AND p.idEmployee = '{idEmployee}'
        ORDER BY c.lastMessageAt DESC
        OFFSET {skip} ROWS FETCH NEXT {take} ROWS ONLY
    ";

            return GenericRepository.QueryCustom<ChatConversationListItemDto>(sql, null).ToList();
        }

        /// <summary>
        /// Finds a live non-group conversation in which both employees are live participants, using
        /// one participant join per employee, so swapping the two ids gives the same result. If
        /// both ids are equal, p1 and p2 can be the same row, and any direct conversation of that
        /// employee matches. Returns the first match or null.
        /// </summary>
        public ChatConversationDto GetDirectConversationBetweenEmployees(Guid idEmployee1, Guid idEmployee2)
        {
            try
            {
                string sql = @"
            SELECT c.*
            FROM ChatConversations c
            INNER JOIN ChatConversationParticipants p1 ON c.Id = p1.IdChatConversations
            INNER JOIN ChatConversationParticipants p2 ON c.Id = p2.IdChatConversations
            WHERE c.IsGroup = 0
            AND p1.idEmployee = @idEmployee1 AND p2.idEmployee = @idEmployee2
            AND c.DeletedAt IS NULL AND p1.DeletedAt IS NULL AND p2.DeletedAt IS NULL";

                var result = GenericRepository.QueryCustom<ChatConversationDto>(sql,
                    new { idEmployee1, idEmployee2 });

                return result.FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao verificar conversa direta entre funcionários", ex);
            }
        }

        /// <summary>
        /// Returns the id of the existing direct conversation between the two employees, or creates
        /// one. A new conversation is named after employee2, or 'Conversa Privada' when that
        /// employee is not found or has no name. It records idEmployee1 as creator and sets
        /// LastMessageAt to now. The conversation row goes in first because both participant rows
        /// carry its Id; idEmployee1 is made admin and idEmployee2 is not.
        /// </summary>
        public Guid CreateDirectConversation(Guid idEmployee1, Guid idEmployee2)
        {
            try
            {
                // Verificar se já existe uma conversa privada entre os dois
                var existingConversation = GetDirectConversationBetweenEmployees(idEmployee1, idEmployee2);
                if (existingConversation != null)
                    return existingConversation.Id;

                // Obter o nome do outro funcionário para usar como nome da conversa
                var employee2 = GenericRepository.Get<EmployeeDto>(idEmployee2);
                string conversationName = employee2?.Name ?? "Conversa Privada";

                // Criar nova conversa
                var conversation = new ChatConversationDto
                {
                    IdEmployeeWhoCreated = idEmployee1,
                    Name = conversationName,
                    IsGroup = false,
                    LastMessageAt = DateTime.Now
                };

                bool success = GenericRepository.Insert(conversation);

                if (!success)
                    throw new Exception("Erro ao criar conversa");

                // Adicionar os dois funcionários como participantes
                var participant1 = new ChatConversationParticipantDto
                {
                    IdChatConversations = conversation.Id,
                    IdEmployee = idEmployee1,
                    IsAdmin = true
                };

                var participant2 = new ChatConversationParticipantDto
                {
                    IdChatConversations = conversation.Id,
                    IdEmployee = idEmployee2,
                    IsAdmin = false
                };

                // && stops at the first false, so when the first participant insert fails the
                // second is not attempted.
                success = GenericRepository.Insert(participant1) && GenericRepository.Insert(participant2);

                if (!success)
                    throw new Exception("Erro ao adicionar participantes");

                return conversation.Id;
            }
            catch (Exception ex)
            {
                // The exceptions thrown above for failed inserts land here too, so callers always
                // see 'Erro ao criar conversa direta', with the specific error as InnerException.
                throw new Exception("Erro ao criar conversa direta", ex);
            }
        }

        /// <summary>
        /// Inserts the conversation row, then one participant row per id in participantIds, in list
        /// order. The creator is not added automatically: only when creatorId is in the list does
        /// it get a participant row, and that row is the only admin. Duplicate ids yield duplicate
        /// rows, an empty list gives a group with no participants, and the loop stops at the first
        /// failed insert.
        /// </summary>
        public Guid CreateGroupConversation(string name, Guid creatorId, List<Guid> participantIds)
        {
            try
            {
                var conversation = new ChatConversationDto
                {
                    IdEmployeeWhoCreated = creatorId,
                    Name = name,
                    IsGroup = true,
                    LastMessageAt = DateTime.Now
                };

                bool success = GenericRepository.Insert(conversation);

                if (!success)
                    throw new Exception("Erro ao criar grupo");

                // Adicionar participantes, com o criador como admin
                foreach (Guid participantId in participantIds)
                {
                    var participant = new ChatConversationParticipantDto
                    {
                        IdChatConversations = conversation.Id,
                        IdEmployee = participantId,
                        IsAdmin = (participantId == creatorId)
                    };

                    success = GenericRepository.Insert(participant);

                    if (!success)
                        throw new Exception($"Erro ao adicionar participante {participantId}");
                }

                return conversation.Id;
            }
            catch (Exception ex)
            {
                // As in CreateDirectConversation, this wraps both the insert failures above and
                // any other exception.
                throw new Exception("Erro ao criar conversa em grupo", ex);
            }
        }

        /// <summary>
        /// Lists the live participants of a conversation, with ParticipantName taken from the
        /// Employees name column. The inner join drops a participant whose employee row is missing;
        /// the employee's own deletedAt is not checked.
        /// </summary>
        public List<ChatConversationParticipantDto> GetChatConversationParticipants(Guid idConversation)
        {
            try
            {
                string sql = @"
            SELECT p.*, e.name as ParticipantName
            FROM ChatConversationParticipants p
            JOIN Employees e ON p.idEmployee = e.IdEmployees
            WHERE p.IdChatConversations = @IdConversation AND p.DeletedAt IS NULL";

                return GenericRepository.QueryCustom<ChatConversationParticipantDto>(sql, new { IdConversation = idConversation }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao obter participantes da conversa", ex);
            }
        }
    }
}
