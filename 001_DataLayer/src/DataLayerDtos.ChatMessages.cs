/*
 * Stores and reads group chat data: participant membership, paged message history with a read
 * flag, new messages and read receipts, across ChatConversationParticipants, ChatMessages and
 * ChatMessageReads. Every query goes through GenericRepository. Values are passed as @ parameters
 * from anonymous objects, except the paging numbers, which are written into the SQL text. Removing
 * a participant sets DeletedAt instead of removing the row. Each method catches any exception and
 * throws a new one with its own message, keeping the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        /// <summary>
        /// True only for a participant row that is not soft-deleted.
        /// </summary>
        public bool IsUserInConversation(Guid idConversation, Guid idEmployee)
        {
            try
            {
                // The count is aliased Count so that the dynamic row read below has a Count
                // member.
                string sql = @"
            SELECT COUNT(1) as Count
            FROM ChatConversationParticipants
            WHERE IdChatConversations = @IdConversation 
            AND idEmployee = @idEmployee
            AND DeletedAt IS NULL";

                // The anonymous object's property names match the @IdConversation and @idEmployee
                // placeholders.
                var result = GenericRepository.QueryCustom<dynamic>(sql, new
                {
                    IdConversation = idConversation,
                    idEmployee = idEmployee
                }).FirstOrDefault();

                // result is dynamic, so Count is resolved at run time, and a row with a count of 1
                // or more means a live participant row exists.
                return result != null && result.Count > 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao verificar participação na conversa", ex);
            }
        }

        public bool AddParticipantToConversation(Guid idConversation, Guid idEmployee, bool isAdmin)
        {
            try
            {
                var conversation = GenericRepository.Get<ChatConversationDto>(idConversation);
                // Rejects both a missing conversation and one that is not a group. The throw is
                // caught by this method's own catch, so the caller sees the outer message with
                // this one as the inner exception.
                if (conversation == null || !conversation.IsGroup)
                    throw new Exception("Só é possível adicionar participantes a conversas em grupo");

                // Calling again for an existing participant returns true and inserts nothing. A
                // participant whose row was soft-deleted is not found, so a new row is inserted
                // for them.
                if (IsUserInConversation(idConversation, idEmployee))
                    return true;

                var participant = new ChatConversationParticipantDto
                {
                    IdChatConversations = idConversation,
                    IdEmployee = idEmployee,
                    IsAdmin = isAdmin
                };

                return GenericRepository.Insert(participant);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao adicionar participante ao grupo", ex);
            }
        }

        public bool RemoveParticipantFromConversation(Guid idConversation, Guid idEmployee)
        {
            try
            {
                string sql = @"
            SELECT *
            FROM ChatConversationParticipants
            WHERE IdChatConversations = @IdConversation 
            AND idEmployee = @idEmployee
            AND DeletedAt IS NULL";

                // If more than one live row matches, FirstOrDefault takes one, and only that row
                // is soft-deleted.
                var participant = GenericRepository.QueryCustom<ChatConversationParticipantDto>(sql, new
                {
                    IdConversation = idConversation,
                    idEmployee = idEmployee
                }).FirstOrDefault();

                // false means there was nothing to remove. Failures from the repository come back
                // as exceptions instead.
                if (participant == null)
                    return false;

                // This is a soft delete.
                participant.DeletedAt = DateTime.Now;
                return GenericRepository.Update(participant);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao remover participante do grupo", ex);
            }
        }

        public List<ChatMessageDto> GetChatConversationMessages(Guid idConversation, int skip, int take , Guid IdEmployees)
        {
            try
            {
                // Newest first, so skip 0 and take 20 return the 20 most recent messages.
                string sql = $@"
            SELECT 
                m.*,
                e.Name AS SenderName,
                CASE 
                    -- Se a mensagem foi enviada pelo usuário atual, verificamos se foi lida
                    WHEN m.idEmployeeWhoSent = @CurrentUserId THEN
                        CASE WHEN (
                            -- Se não existir nenhum participante que ainda não leu a mensagem, considerar como lida
                            SELECT COUNT(*)
                            FROM ChatConversationParticipants p
                            WHERE p.idChatConversations = m.idChatConversations
                            AND p.idEmployee <> @CurrentUserId
                            AND p.deletedAt IS NULL
                            AND NOT EXISTS (
                                SELECT 1
                                FROM ChatMessageReads r
                                WHERE r.idChatMessages = m.id
                                AND r.idEmployee = p.idEmployee
                                AND r.deletedAt IS NULL
                            )
                        ) = 0 THEN 1 ELSE 0 END
                    -- Se a mensagem foi recebida pelo usuário atual, consideramos como lida
                    ELSE 1
                END AS WasRead
            FROM ChatMessages m
            INNER JOIN Employees e ON m.idEmployeeWhoSent = e.IdEmployees
            WHERE m.IdChatConversations = @IdConversation AND m.DeletedAt IS NULL
            ORDER BY m.SendDate DESC
            OFFSET {skip} ROWS
            FETCH NEXT {take} ROWS ONLY";

                // CurrentUserId is bound to the IdEmployees argument, which decides which messages
                // count as the caller's own.
                return GenericRepository.QueryCustom<ChatMessageDto>(sql, new
                {
                    IdConversation = idConversation,
                    CurrentUserId = IdEmployees
                }).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao obter mensagens da conversa", ex);
            }
        }

        public Guid SaveChatMessage(Guid idConversation, Guid idEmployeeSender, string content)
        {
            try
            {
                var message = new ChatMessageDto
                {
                    IdChatConversations = idConversation,
                    IdEmployeeWhoSent = idEmployeeSender,
                    Content = content,
                    SendDate = DateTime.Now
                };

                var result = GenericRepository.Insert(message);
                // When Insert returns false, the conversation is left untouched, and the error is
                // rethrown wrapped.
                if (!result)
                    throw new Exception("Erro ao inserir mensagem");

                // After a successful insert, LastMessageAt and UpdatedAt are refreshed. Each comes
                // from its own DateTime.Now call, so they can differ slightly from SendDate. If
                // the conversation is not found, the message stays saved. The Update result is not
                // checked.
                var conversation = GenericRepository.Get<ChatConversationDto>(idConversation);
                if (conversation != null)
                {
                    conversation.LastMessageAt = DateTime.Now;
                    conversation.UpdatedAt = DateTime.Now;
                    GenericRepository.Update(conversation);
                }

                return message.Id;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao salvar mensagem", ex);
            }
        }

        public bool MarkChatMessageAsRead(Guid idMessage, Guid idEmployee)
        {
            try
            {
                // This check has no DeletedAt test, so any existing read row, even a soft-deleted
                // one, counts as already read.
                string sql = @"
            SELECT COUNT(1) as Count
            FROM ChatMessageReads
            WHERE IdChatMessages = @IdMessage AND idEmployee = @idEmployee";

                var result = GenericRepository.QueryCustom<dynamic>(sql, new
                {
                    IdMessage = idMessage,
                    idEmployee = idEmployee
                }).FirstOrDefault();

                // Repeated calls for the same message and employee return true without inserting a
                // second row.
                if (result != null && result.Count > 0)
                    return true;

                var readRecord = new ChatMessageReadDto
                {
                    IdChatMessages = idMessage,
                    IdEmployee = idEmployee,
                    ReadAt = DateTime.Now
                };

                return GenericRepository.Insert(readRecord);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao marcar mensagem como lida", ex);
            }
        }

        public bool MarkAllConversationMessagesAsRead(Guid idConversation, Guid idEmployee)
        {
            try
            {
                // The LEFT JOIN with r.Id IS NULL keeps only messages that have no read row for
                // this employee. This includes the employee's own messages, so those get read rows
                // too.
                string sql = @"
            SELECT m.*
            FROM ChatMessages m
            LEFT JOIN ChatMessageReads r ON m.Id = r.IdChatMessages AND r.idEmployee = @idEmployee
            WHERE m.IdChatConversations = @IdConversation 
            AND m.DeletedAt IS NULL 
            AND r.Id IS NULL";

                var unreadMessages = GenericRepository.QueryCustom<ChatMessageDto>(sql, new
                {
                    IdConversation = idConversation,
                    idEmployee = idEmployee
                });

                // One failed insert sets success to false, but the loop goes on. With five unread
                // messages and the third insert failing, four rows are added and the method
                // returns false. With none unread, it returns true.
                bool success = true;
                foreach (var message in unreadMessages)
                {
                    var readRecord = new ChatMessageReadDto
                    {
                        IdChatMessages = message.Id,
                        IdEmployee = idEmployee,
                        ReadAt = DateTime.Now
                    };

                    bool inserted = GenericRepository.Insert(readRecord);
                    if (!inserted)
                        success = false;
                }

                return success;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao marcar mensagens da conversa como lidas", ex);
            }
        }

        public int GetUnreadMessagesCount(Guid idConversation, Guid idEmployee)
        {
            try
            {
                // Only messages sent by others are counted.
                string sql = @"
            SELECT COUNT(m.Id) as Count
            FROM ChatMessages m
            LEFT JOIN ChatMessageReads r ON m.Id = r.IdChatMessages AND r.idEmployee = @idEmployee
            WHERE m.IdChatConversations = @IdConversation 
            AND m.idEmployeeWhoSent <> @idEmployee
            AND m.DeletedAt IS NULL 
            AND r.Id IS NULL";

                // Uses the same anti-join as MarkAllConversationMessagesAsRead. Read rows with
                // DeletedAt set still count as read here.
                var result = GenericRepository.QueryCustom<dynamic>(sql, new
                {
                    IdConversation = idConversation,
                    idEmployee = idEmployee
                }).FirstOrDefault();

                // COUNT returns one row even when nothing matches, so the usual result is that
                // row's count. The cast turns the dynamic value into an int.
                return result != null ? (int)result.Count : 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao contar mensagens não lidas", ex);
            }
        }
    }
}
