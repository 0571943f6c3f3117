/*
 * Reads and writes chat data (unread counts, attachments, searches, new private conversations) and
 * applies bulk soft-deletes and resets to time-tracking tables by building SQL text. The chat
 * query methods run parameterized SQL through GenericRepository.QueryCustom or Insert. When they
 * fail, they wrap the error in a new Exception that keeps the original as InnerException.
 * Conversation creation is different: on any error it returns Guid.Empty. Most bulk methods build
 * one WHERE fragment and reuse it twice: in an UPDATE that stamps deletedAt (or other columns),
 * and in a SELECT over the same rows. Both statements go to GenericRepository.UpdateDeleteCustom
 * together with the table's id field name and table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using DataLayer.Repositories;
using log4net;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Security.Cryptography;
using time.track.logic.Dtos;
using time.track.utils;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// Counts messages in conversations the employee still takes part in that were sent by
        /// someone else and have no read row for this employee.
        /// </summary>
        public int GetTotalUnreadMessagesCount(Guid idEmployee)
        {
            try
            {
                // The inner join keeps only conversations where this employee has a participant
                // row with DeletedAt null, so conversations the employee has left drop out. The
                // left join with r.Id IS NULL keeps only messages that have no read row for this
                // employee. Example: 5 active messages from others in one active conversation, 2
                // of them with read rows for this employee, give 3.
                const string sql = @"
            SELECT COUNT(m.Id) as Count
            FROM ChatMessages m
            INNER JOIN ChatConversationParticipants p 
                ON m.IdChatConversations = p.IdChatConversations AND p.idEmployee = @idEmployee
            LEFT JOIN ChatMessageReads r 
                ON m.Id = r.IdChatMessages AND r.idEmployee = @idEmployee
            WHERE m.idEmployeeWhoSent <> @idEmployee
            AND m.DeletedAt IS NULL 
            AND p.DeletedAt IS NULL
            AND r.Id IS NULL";

                // COUNT returns one row even when nothing matches, so result normally holds Count
                // = 0. The null check only covers QueryCustom yielding no row at all. COUNT
                // produces an int column, so the cast from the dynamic value matches its type.
                var result = GenericRepository.QueryCustom<dynamic>(sql, new { idEmployee = idEmployee }).FirstOrDefault();
                return result != null ? (int)result.Count : 0;
            }
            catch (Exception ex)
            {
                // Any failure, such as a connection or SQL error, is rethrown with the original
                // kept as InnerException, so callers never receive 0 on error.
                throw new Exception($"Erro ao contar total de mensagens não lidas", ex);
            }
        }

        /// <summary>
        /// Returns the attachments of one message whose DeletedAt is null. An unknown message id or
        /// a message without attachments gives an empty list rather than null.
        /// </summary>
        public List<ChatAttachmentDto> GetChatMessageAttachments(Guid idMessage)
        {
            try
            {
                const string sql = @"
            SELECT *
            FROM ChatAttachments
            WHERE IdChatMessages = @IdMessage AND DeletedAt IS NULL";

                // The message id goes in as a SQL parameter, so its value is not spliced into the
                // query text.
                return GenericRepository.QueryCustom<ChatAttachmentDto>(sql, new { IdMessage = idMessage }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao obter anexos da mensagem", ex);
            }
        }

        /// <summary>
        /// Builds an attachment DTO from the arguments and inserts it. fileSize is stored as given
        /// and is not compared with fileBytes.Length.
        /// </summary>
        public Guid SaveChatAttachment(Guid idMessage, string fileName, byte[] fileBytes, int fileSize, string fileType)
        {
            try
            {
                var dto = new ChatAttachmentDto
                {
                    IdChatMessages = idMessage,
                    FileName = fileName,
                    FileBytes = fileBytes,
                    FileSize = fileSize,
                    FileType = fileType
                };
                var resultInsert = GenericRepository.Insert<ChatAttachmentDto>(dto);
                // A false insert result is turned into an exception. The catch below wraps it
                // again, so callers see the outer message with this one as its inner exception.
                if (!resultInsert)
                    throw new Exception($"Erro ao inserir anexo");
                // Id is never assigned in this method, so the Guid returned is whatever dto.Id
                // holds once Insert has returned.
                return dto.Id;
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao salvar anexo da mensagem", ex);
            }
        }

        /// <summary>
        /// Finds the employee's active conversations whose own name, or any participant's name,
        /// contains searchTerm. Results are ordered newest LastMessageAt first.
        /// </summary>
        public List<ChatConversationDto> SearchChatConversations(Guid idEmployee, string searchTerm)
        {
            try
            {
                // p2 and e fan out to one row per participant, so a three-person conversation can
                // appear three times before DISTINCT folds it back to one. p2.DeletedAt is not
                // filtered, so a former participant's name can still match. p2 also covers the
                // searching employee, so a term found in their own name returns all their active
                // conversations. Example: 'ana' matches a conversation named 'Team' when one
                // participant is named 'Mariana'.
                const string sql = @"
            SELECT DISTINCT c.*
            FROM ChatConversations c
            INNER JOIN ChatConversationParticipants p1 ON c.Id = p1.IdChatConversations
            LEFT JOIN ChatConversationParticipants p2 ON c.Id = p2.IdChatConversations
            LEFT JOIN Employees e ON p2.idEmployee = e.idEmployees
            WHERE p1.idEmployee = @idEmployee
            AND p1.DeletedAt IS NULL AND c.DeletedAt IS NULL
            AND (
                c.Name LIKE '%' + @SearchTerm + '%'
                OR e.Name LIKE '%' + @SearchTerm + '%'
            )
            ORDER BY c.LastMessageAt DESC";

                // searchTerm is passed as a parameter, but any % or _ inside it still acts as a
                // LIKE wildcard. A null term makes '%' + NULL + '%' NULL under SQL Server's
                // default concatenation setting, so nothing matches.
                return GenericRepository.QueryCustom<ChatConversationDto>(sql, new { idEmployee = idEmployee, SearchTerm = searchTerm }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao buscar conversas", ex);
            }
        }

        /// <summary>
        /// Returns messages from any sender, including the employee, in conversations where the
        /// employee has an active participant row. Results are ordered newest SendDate first.
        /// </summary>
        public List<ChatMessageDto> SearchChatMessages(Guid idEmployee, string searchTerm)
        {
            try
            {
                // There is no DISTINCT, so a message is returned once per active participant row
                // this employee has in its conversation.
                const string sql = @"
            SELECT m.*
            FROM ChatMessages m
            INNER JOIN ChatConversationParticipants p ON m.IdChatConversations = p.IdChatConversations
            WHERE p.idEmployee = @idEmployee
            AND p.DeletedAt IS NULL AND m.DeletedAt IS NULL
            AND m.Content LIKE '%' + @SearchTerm + '%'
            ORDER BY m.SendDate DESC";

                // The same wildcard and null-term behaviour as the conversation search applies to
                // m.Content.
                return GenericRepository.QueryCustom<ChatMessageDto>(sql, new { idEmployee = idEmployee, SearchTerm = searchTerm }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao buscar mensagens", ex);
            }
        }

        /// <summary>
        /// The conversation is added first, and then both participants. The creator is admin and
        /// the target is not.
        /// </summary>
        public Guid CreatePrivateConversation(string conversationName, Guid idEmployeeCurrent, Guid idEmployeeTarget)
        {
            try
            {
                // The ids are generated here with Guid.NewGuid, so conversationDto.Id is known
                // before any insert and can be put on both participant rows. Each DateTime.Now
                // call reads the clock on its own, so CreatedAt, LastMessageAt and JoinDate can
                // differ by a few ticks.
                var conversationDto = new ChatConversationDto
                {
                    Id = Guid.NewGuid(),
                    Name = conversationName,
                    IsGroup = false,
                    IdEmployeeWhoCreated = idEmployeeCurrent,
                    CreatedAt = DateTime.Now,
                    LastMessageAt = DateTime.Now
                };
                // The conversation goes in before the participants because both participant rows
                // reference its Id.
                AddChatConversationDto(conversationDto);

                var participant1 = new ChatConversationParticipantDto
                {
                    Id = Guid.NewGuid(),
                    IdChatConversations = conversationDto.Id,
                    IdEmployee = idEmployeeCurrent,
                    IsAdmin = true,
                    JoinDate = DateTime.Now,
                    CreatedAt = DateTime.Now
                };

                var participant2 = new ChatConversationParticipantDto
                {
                    Id = Guid.NewGuid(),
                    IdChatConversations = conversationDto.Id,
                    IdEmployee = idEmployeeTarget,
                    IsAdmin = false,
                    JoinDate = DateTime.Now,
                    CreatedAt = DateTime.Now
                };

                // If either Add call throws, the catch returns Guid.Empty. Nothing here removes a
                // conversation row or first participant that was already added.
                AddChatConversationParticipantDto(participant1);
                AddChatConversationParticipantDto(participant2);
                return conversationDto.Id;
            }
            catch (Exception)
            {
                // Errors are swallowed instead of rethrown, unlike the chat queries above, so
                // callers must compare the result with Guid.Empty to detect failure.
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Every row in Parameters goes back to its defaultValue.
        /// </summary>
        public bool SetDefaultParameters()
        {
            // With no WHERE clause, the update covers the whole table. SET DATEFORMAT ymd makes
            // SQL Server read the 'yyyy-MM-dd HH:mm:ss' updatedAt literal as year-month-day,
            // whatever the session language.
            string query =
                "SET DATEFORMAT ymd " +
                "UPDATE [Parameters] " +
                "SET value = defaultValue, updatedAt = '" + SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss") + "' ";
            // Unlike the delete methods below, no select query is passed as a fourth argument.
            return GenericRepository.UpdateDeleteCustom(query, SharedUtils.IdParametersFieldName, "Parameters");
        }

        #region DELETE
        public bool DeleteAllEmployeesSystemFaultsDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // A null or empty list counts as success and touches no data. It also means the IN
            // list below is never built from zero ids.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return true;
            }

            // Only absences whose reason is in the system-fault set and whose comments are empty
            // are affected; commented rows are kept.
            string queryWhere = $@"
                FROM Absences as a
                INNER JOIN Reasons as r ON a.reason = r.idReasons
                WHERE a.deletedAt IS NULL 
                    AND a.idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND r.idReasons in ({SharedUtils.GetQuerySystemFault()})
                    AND (a.comments IS NULL OR a.comments = '')
                    AND a.dateOfProccess BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' and '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}';";


            // UPDATE a with FROM Absences as a INNER JOIN Reasons is the T-SQL update-with-join
            // form: alias a names the table being changed, and the join only narrows which
            // absences qualify. BETWEEN includes both bounds, so an endDate at midnight covers
            // only that instant of its day. queryWhere ends in a semicolon, which closes each
            // statement it is appended to.
            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE a
                SET a.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            // This select reuses the filter, including a.deletedAt IS NULL, so it can list these
            // absences only while the update has not yet stamped them. It returns whole absence
            // rows (a.*).
            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT a.*
                {queryWhere}";

            // Whatever UpdateDeleteCustom returns is passed back unchanged.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdAbsencesFieldName, "Absences", querySelectIds);
        }

        public bool DeleteExtraHoursFromEmployeeOnPeriodDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // Same guard as above: nothing to delete returns true, and no empty IN list is built.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return true;
            }

            // A row matches on dateOfProccess in the period, or on date when dateOfProccess is null.
            string queryWhere = $@"
                WHERE deletedAt IS NULL 
                    AND idEmployees in ({SharedUtils.ListGuidToStringSql(idEmployeesList)})
                    AND (dateOfProccess BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}' OR (dateOfProccess IS NULL AND date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}'));";

            // queryWhere starts with WHERE and uses no alias, so it can follow both the plain
            // UPDATE ExtraHours SET … here and FROM ExtraHours in the select. The outer
            // parentheses keep the OR inside one condition. Example: a row with dateOfProccess
            // null and date inside the period matches; a row whose dateOfProccess lies outside the
            // period does not, whatever its date.
            string queryUpdate =
                $"SET DATEFORMAT ymd UPDATE ExtraHours SET deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}' " +
                queryWhere;

            // The select returns whole ExtraHours rows under the same filter the update uses.
            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT * 
                FROM ExtraHours
                {queryWhere}";
            // The ExtraHours id field name comes from SharedUtils, like the absences call.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdExtraHoursFieldName, "ExtraHours", querySelectIds);
        }

        public bool DeleteExceptionsDto(List<Guid> idEmployeesList, DateTime startDate, DateTime endDate)
        {
            // Same empty-list guard as the other per-employee deletes.
            if (idEmployeesList == null || !idEmployeesList.Any())
            {
                return true;
            }

            // In Exceptions the employee column is idEmployee (singular), and only date is
            // checked. There is no dateOfProccess fallback here.
            string queryWhere = $@"
                WHERE deletedAt IS NULL 
                    AND idEmployee IN ({SharedUtils.ListGuidToStringSql(idEmployeesList)}) 
                    AND date BETWEEN '{SharedUtils.DateTimeToString(startDate, "yyyy-MM-dd HH:mm:ss")}' AND '{SharedUtils.DateTimeToString(endDate, "yyyy-MM-dd HH:mm:ss")}';";

            // Exceptions are flagged ignored = '1' as well as soft-deleted.
            string queryUpdate =
                $"SET DATEFORMAT ymd UPDATE [Exceptions] SET ignored = '1', deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}' " +
                queryWhere;

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT * 
                FROM Exceptions
                {queryWhere}";
            // The id field name is passed as the literal 'idExceptions' instead of a SharedUtils
            // constant.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idExceptions", "Exceptions", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active function link of the role. The role row itself is not touched.
        /// </summary>
        public bool DeleteFunctionRoleDtoByRole(Guid idRoles)
        {
            // The Guid is inlined in its default ToString form (8-4-4-4-12 hex groups), which SQL
            // Server accepts as a uniqueidentifier literal. No Guid.Empty check is made, so an
            // empty id just matches whatever rows carry it.
            string queryWhere = $@"
                FROM FunctionsRoles as fr
                WHERE fr.deletedAt IS NULL 
                    AND fr.idRoles = '{idRoles}';";


            // UPDATE fr with FROM FunctionsRoles as fr lets the aliased filter in queryWhere drive
            // which rows get deletedAt.
            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE fr
                SET fr.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            // The select uses the same filter, so it reflects the links still active before the
            // update.
            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT fr.*
                {queryWhere}";

            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdFunctionsRolesFieldName, "FunctionsRoles", querySelectIds);
        }

        /// <summary>
        /// Every active employee of the given department is moved to the default department.
        /// </summary>
        public bool SetDefaultDepartmentToEmployees(Guid idDepartment)
        {
            // Only updatedAt and idDepartment change. deletedAt is untouched, so the moved
            // employees stay active.
            string queryWhere = $@"
                FROM Employees as e
                WHERE e.deletedAt IS NULL 
                    AND e.idDepartment = '{idDepartment}';";

            // The new department id is a fixed literal in the SQL. If idDepartment already equals
            // it, rows are rewritten to the same value and only updatedAt changes.
            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE e
                SET e.updatedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}',
                    e.idDepartment = '623e6c22-5f51-469d-851e-818b95d5bf33'
                {queryWhere}";

            // The select filters on the old idDepartment, so once the update has moved the rows it
            // no longer finds them.
            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT e.*
                {queryWhere}";

            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesFieldName, "Employees", querySelectIds);
        }

        /// <summary>
        /// At least one filter is required. With both given, only that one pairing is soft-deleted.
        /// </summary>
        public bool DeleteUserDepartment(Guid? idUsers, Guid? idDepartment)
        {
            // Without this check the WHERE would be only deletedAt IS NULL, and the update would
            // soft-delete every active UsersDepartment row.
            if (!idUsers.HasValue && !idDepartment.HasValue)
                return false;

            // Each given id adds an AND condition. Example: idUsers alone soft-deletes all of that
            // user's department links; idDepartment alone soft-deletes every user's link to that
            // department.
            string queryWhereConditions = "ud.deletedAt IS NULL";
            if (idUsers.HasValue)
                queryWhereConditions += $" AND ud.idUsers = '{idUsers.Value}'";
            if (idDepartment.HasValue)
                queryWhereConditions += $" AND ud.idDepartment = '{idDepartment.Value}'";

            // The leading space lets queryWhere be appended straight after the SET clause or after
            // SELECT ud.* without merging tokens. The trailing semicolon ends each statement.
            string queryWhere =
                $" FROM UsersDepartment as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}' " +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.* " +
                $"{queryWhere}";

            // The UsersDepartment id field name comes from SharedUtils.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdUsersDepartmentFieldName, "UsersDepartment", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. With both given, only that user-device pair is affected.
        /// </summary>
        public bool DeleteUserDevice(Guid? idUsers, Guid? idDevice)
        {
            // Without this check the update would cover every active UsersDevices row.
            if (!idUsers.HasValue && !idDevice.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            if (idUsers.HasValue)
                queryWhereConditions += $" AND ud.idUsers = '{idUsers.Value}'";
            // The device column in this table is idDevices.
            if (idDevice.HasValue)
                queryWhereConditions += $" AND ud.idDevices = '{idDevice.Value}'";

            string queryWhere =
                $" FROM UsersDevices as ud " +
                $"WHERE {queryWhereConditions};";

            // No space follows the closing quote of the date. The leading space in queryWhere
            // keeps the statement well-formed.
            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            // 'idUsersDevices' is passed as a literal id field name.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idUsersDevices", "UsersDevices", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. Passing only idGroups removes every employee from that
        /// group.
        /// </summary>
        public bool DeleteGroupEmployee(Guid? idEmployees, Guid? idGroups)
        {
            // Without this check every active GroupsEmployees row would be soft-deleted.
            if (!idEmployees.HasValue && !idGroups.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            // The employee column here is idEmployees (plural). Example: idEmployees alone removes
            // that employee from all groups.
            if (idEmployees.HasValue)
                queryWhereConditions += $" AND ud.idEmployees = '{idEmployees.Value}'";
            if (idGroups.HasValue)
                queryWhereConditions += $" AND ud.idGroups = '{idGroups.Value}'";

            string queryWhere =
                $" FROM GroupsEmployees as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            // The GroupsEmployees id field name comes from SharedUtils.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdGroupsEmployeesFieldName, "GroupsEmployees", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. Passing only idGroups removes every visitor from that
        /// group.
        /// </summary>
        public bool DeleteGroupVisitor(Guid? idVisitor, Guid? idGroups)
        {
            // Without this check every active GroupsVisitors row would be soft-deleted.
            if (!idVisitor.HasValue && !idGroups.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            // The visitor column here is idVisitors. Example: idVisitor alone removes that visitor
            // from every group.
            if (idVisitor.HasValue)
                queryWhereConditions += $" AND ud.idVisitors = '{idVisitor.Value}'";
            if (idGroups.HasValue)
                queryWhereConditions += $" AND ud.idGroups = '{idGroups.Value}'";

            string queryWhere =
                $" FROM GroupsVisitors as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            // 'idGroupsVisitors' is passed as a literal id field name.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idGroupsVisitors", "GroupsVisitors", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. With both given, only that user-reason pair is
        /// soft-deleted.
        /// </summary>
        public bool DeleteUserReason(Guid? idUsers, Guid? idReasons)
        {
            // Without this check every active UsersReasons row would be soft-deleted.
            if (!idUsers.HasValue && !idReasons.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            // Example: idUsers alone soft-deletes all of that user's reason links; idReasons alone
            // removes that reason from every user.
            if (idUsers.HasValue)
                queryWhereConditions += $" AND ud.idUsers = '{idUsers.Value}'";
            if (idReasons.HasValue)
                queryWhereConditions += $" AND ud.idReasons = '{idReasons.Value}'";

            string queryWhere =
                $" FROM UsersReasons as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdUsersReasonsFieldName, "UsersReasons", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. The scale id is matched against id_ScalesServices.
        /// </summary>
        public bool DeleteUserScale(Guid? idUsers, Guid? idScale)
        {
            // Without this check every active UsersScales row would be soft-deleted.
            if (!idUsers.HasValue && !idScale.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            if (idUsers.HasValue)
                queryWhereConditions += $" AND ud.idUsers = '{idUsers.Value}'";
            // The scale column is id_ScalesServices, matching the summary above.
            if (idScale.HasValue)
                queryWhereConditions += $" AND ud.id_ScalesServices = '{idScale.Value}'";

            string queryWhere =
                $" FROM UsersScales as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            // The id field name for UsersScales is the plain literal 'id'.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "id", "UsersScales", querySelectIds);
        }

        /// <summary>
        /// At least one id is required. With both given, only that user-sector pair is
        /// soft-deleted.
        /// </summary>
        public bool DeleteUserSector(Guid? idUsers, Guid? idSectors)
        {
            // Without this check every active UsersSectors row would be soft-deleted.
            if (!idUsers.HasValue && !idSectors.HasValue)
                return false;

            string queryWhereConditions = "ud.deletedAt IS NULL";
            if (idUsers.HasValue)
                queryWhereConditions += $" AND ud.idUsers = '{idUsers.Value}'";
            // Example: idSectors alone soft-deletes every user's link to that sector.
            if (idSectors.HasValue)
                queryWhereConditions += $" AND ud.idSectors = '{idSectors.Value}'";

            string queryWhere =
                $" FROM UsersSectors as ud " +
                $"WHERE {queryWhereConditions};";

            string queryUpdate =
                $" SET DATEFORMAT ymd; " +
                $"UPDATE ud SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'" +
                $"{queryWhere}";

            string querySelectIds =
                $" SET DATEFORMAT ymd; " +
                $"SELECT ud.*" +
                $"{queryWhere}";

            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdUsersSectorsFieldName, "UsersSectors", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active break of the schedule.
        /// </summary>
        public bool DeleteScheduleBreakDtoBySchedule(Guid idSchedules)
        {
            // Only breaks of this schedule with deletedAt null match. A schedule with no active
            // breaks leaves the table unchanged.
            string queryWhere = $@"
                FROM Breaks as b
                WHERE b.deletedAt IS NULL 
                    AND b.idSchedules = '{idSchedules}';";


            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE b
                SET b.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT b.*
                {queryWhere}";

            // 'idBreaks' is passed as a literal id field name.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idBreaks", "Breaks", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every department link of the schedule.
        /// </summary>
        public bool DeleteScheduleDepartmentDtoBySchedule(Guid idSchedules)
        {
            // The filter matches every active SchedulesDepartments row of the schedule, whatever
            // its department.
            string queryWhere = $@"
                FROM SchedulesDepartments as b
                WHERE b.deletedAt IS NULL 
                    AND b.idSchedules = '{idSchedules}';";


            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE b
                SET b.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT b.*
                {queryWhere}";

            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idSchedulesDepartments", "SchedulesDepartments", querySelectIds);
        }

        /// <summary>
        /// Only the link between this schedule and this department is soft-deleted. Other
        /// departments on the same schedule keep theirs.
        /// </summary>
        public bool DeleteScheduleDepartmentDtoByScheduleAndDepartment(Guid idSchedules, Guid idDepartment)
        {
            // idDepartment is written without the b alias. It resolves to SchedulesDepartments,
            // the only table in the FROM.
            string queryWhere = $@"
                FROM SchedulesDepartments as b
                WHERE b.deletedAt IS NULL 
                    AND b.idSchedules = '{idSchedules}' AND idDepartment = '{idDepartment}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE b
                SET b.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT b.*
                {queryWhere}";

            // Same id field name and table as the schedule-wide delete above; only the filter is
            // narrower.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "idSchedulesDepartments", "SchedulesDepartments", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active geofence link of the zone.
        /// </summary>
        public bool DeleteZoneGeofenceByZone(Guid idZones)
        {
            // The zone column is idZones. A zone with no active geofence links leaves the table
            // unchanged.
            string queryWhere = $@"
                FROM ZonesGeofences as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idZones = '{idZones}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";

            // The id field name for ZonesGeofences is the literal 'id'.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, "id", "ZonesGeofences", querySelectIds);
        }

        /// <summary>
        /// The card's employee links are soft-deleted first. The card itself is deleted only when
        /// that step returns true; otherwise false is returned and the card is left as it is.
        /// </summary>
        public bool DeleteEmployeeRfidCardByRfidCard(Guid idRfidCards)
        {
            string queryWhere = $@"
                FROM EmployeesRfidCards as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idRfidCards = '{idRfidCards}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            // The return value of DeleteRfidCardDto is not checked, so true here means the link
            // step succeeded, not that the card removal did.
            if (GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesRfidCardsFieldName,
                    "EmployeesRfidCards", querySelectIds))
            {
                DeleteRfidCardDto(idRfidCards);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Soft-deletes every active picture row of the employee, not just the newest one.
        /// </summary>
        public bool DeleteEmployeePictureByEmployee(Guid idEmployee)
        {
            // In EmployeesPicture the employee column is idEmployee (singular), unlike the
            // fingerprint, face and bio-photo tables, which use idEmployees.
            string queryWhere = $@"
                FROM EmployeesPicture as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployee = '{idEmployee}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            // The id field name comes from SharedUtils.IdEmployeesPicturesFieldName.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesPicturesFieldName,
                "EmployeesPicture", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active picture row of the visitor.
        /// </summary>
        public bool DeleteVisitorPictureByVisitor(Guid idVisitor)
        {
            // In VisitorsPicture the visitor column is idVisitors.
            string queryWhere = $@"
                FROM VisitorsPicture as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idVisitors = '{idVisitor}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdVisitorsPicturesFieldName,
                "VisitorsPicture", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active fingerprint row of the employee.
        /// </summary>
        public bool DeleteEmployeeFingerPrintByEmployee(Guid idEmployee)
        {
            // In EmployeesFingerPrint the employee column is idEmployees (plural).
            string queryWhere = $@"
                FROM EmployeesFingerPrint as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesFingerPrintFieldName,
                "EmployeesFingerPrint", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active face row of the employee.
        /// </summary>
        public bool DeleteEmployeeFaceByEmployee(Guid idEmployee)
        {
            // EmployeesFace also keys the employee by idEmployees.
            string queryWhere = $@"
                FROM EmployeesFace as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesFaceFieldName,
                "EmployeesFace", querySelectIds);
        }

        /// <summary>
        /// Soft-deletes every active bio-photo row of the employee.
        /// </summary>
        public bool DeleteEmployeeBioPhotoByEmployee(Guid idEmployee)
        {
            // EmployeesBioPhoto keys the employee by idEmployees, as the fingerprint and face
            // tables do.
            string queryWhere = $@"
                FROM EmployeesBioPhoto as ud
                WHERE ud.deletedAt IS NULL 
                    AND ud.idEmployees = '{idEmployee}';";

            string queryUpdate = $@"
                SET DATEFORMAT ymd;
                UPDATE ud
                SET ud.deletedAt = '{SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss")}'
                {queryWhere}";

            string querySelectIds = $@"
                SET DATEFORMAT ymd;
                SELECT ud.*
                {queryWhere}";
            // As with the other per-employee deletes, the select shares the active-row filter, so
            // it only lists rows the update has not yet stamped.
            return GenericRepository.UpdateDeleteCustom(queryUpdate, SharedUtils.IdEmployeesBioPhotoFieldName,
                "EmployeesBioPhoto", querySelectIds);
        }
        #endregion
    }
}
