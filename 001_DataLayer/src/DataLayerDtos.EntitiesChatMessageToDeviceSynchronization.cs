/*
 * Provides thin create, read, update and delete wrappers over GenericRepository for many DTO types
 * from time.track.logic.Dtos, with one group of methods per type in this part of the DataLayerDtos
 * class. Every wrapper forwards straight to a generic repository call and uses the DTO type as the
 * type argument, and none adds validation, logging or transactions. Only the update wrappers
 * change data on the way through: each sets UpdatedAt from the local clock before passing the
 * object on. Insert, update and delete return the repository's boolean result unchanged, and the
 * list readers copy the repository's sequence into a new List.
 */
using time.track.logic.Dtos;

namespace DataLayer
{
    public partial class DataLayerDtos
    {
        // ChatConversation
        public bool UpdateChatConversationDto(ChatConversationDto dto)
        {
            // DateTime.Now is local server time with Kind Local, not UTC. On a host at UTC+2, an
            // update at 12:00 UTC records 14:00. The stamp is set before the call so that the
            // stored row carries it.
            dto.UpdatedAt = System.DateTime.Now;
            // The caller's object is changed in place, so when Update returns false the dto still
            // holds the new UpdatedAt even though nothing was stored.
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatConversationDto(System.Guid id)
        {
            // The explicit type argument decides which entity set is searched. The Guid carries no
            // type, so a message id passed here is looked up among conversations, not messages.
            return GenericRepository.Delete<ChatConversationDto>(id);
        }

        // ChatMessage
        public System.Collections.Generic.List<ChatMessageDto> GetAllChatMessageDto()
        {
            // Enumerable.ToList runs the repository sequence immediately and copies it into a new
            // list. An empty result gives Count 0. A null sequence from GetAll would make ToList
            // throw ArgumentNullException.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<ChatMessageDto>(null, true));
        }
        public ChatMessageDto GetChatMessageDto(System.Guid id)
        {
            // There is no null check here, so whatever GenericRepository.Get yields for an id with
            // no match reaches the caller unchanged.
            return GenericRepository.Get<ChatMessageDto>(id);
        }
        public bool AddChatMessageDto(ChatMessageDto dto)
        {
            // The dto goes to Insert exactly as built. No timestamp or id is assigned here, so any
            // UpdatedAt value on a new message comes from the caller.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateChatMessageDto(ChatMessageDto dto)
        {
            // UpdatedAt is assigned before Update so that the stored row and the caller's object
            // agree on the time.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatMessageDto(System.Guid id)
        {
            // Returns the repository's own result. This wrapper does not check that the id exists,
            // and it does not touch ChatMessageRead rows that may refer to the message.
            return GenericRepository.Delete<ChatMessageDto>(id);
        }

        // ChatMessageRead
        public System.Collections.Generic.List<ChatMessageReadDto> GetAllChatMessageReadDto()
        {
            // Passes the same null and true arguments as every other list reader in this file, so
            // all lists are fetched with identical repository options.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<ChatMessageReadDto>(null, true));
        }
        public ChatMessageReadDto GetChatMessageReadDto(System.Guid id)
        {
            // Lookup is by Guid only. This file offers no query by message or reader, so finding
            // those rows means filtering the result of GetAllChatMessageReadDto.
            return GenericRepository.Get<ChatMessageReadDto>(id);
        }
        public bool AddChatMessageReadDto(ChatMessageReadDto dto)
        {
            // Insert's boolean is returned as is. A false result leaves the dto untouched because
            // nothing here modifies it.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateChatMessageReadDto(ChatMessageReadDto dto)
        {
            // Each call overwrites the stamp. Two updates at 09:00:00 and 09:00:05 leave 09:00:05,
            // so the field reflects only the latest call.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteChatMessageReadDto(System.Guid id)
        {
            // Only the row with this id is addressed; the delete goes no further than the single
            // repository call.
            return GenericRepository.Delete<ChatMessageReadDto>(id);
        }

        // AccessZoneCapacityLog
        public System.Collections.Generic.List<AccessZoneCapacityLogDto> GetAllAccessZoneCapacityLogDto()
        {
            // The whole capacity log table is enumerated into memory before the method returns, so
            // the cost grows with the number of log rows. There is no paging in this wrapper.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AccessZoneCapacityLogDto>(null, true));
        }
        public AccessZoneCapacityLogDto GetAccessZoneCapacityLogDto(System.Guid id)
        {
            // Returns the stored object for the id, or whatever the repository yields when the id
            // is absent.
            return GenericRepository.Get<AccessZoneCapacityLogDto>(id);
        }
        public bool AddAccessZoneCapacityLogDto(AccessZoneCapacityLogDto dto)
        {
            // Log rows are inserted as given. Any count or timestamp fields must be filled by the
            // caller, because this wrapper sets none.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAccessZoneCapacityLogDto(AccessZoneCapacityLogDto dto)
        {
            // A log row edited here receives a fresh local UpdatedAt just like every other entity,
            // even though it was inserted without one being set.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAccessZoneCapacityLogDto(System.Guid id)
        {
            // The type argument limits deletion to capacity log rows. Zone, device and employee
            // records are separate types with their own delete wrappers.
            return GenericRepository.Delete<AccessZoneCapacityLogDto>(id);
        }

        // AccessZoneDevice
        public System.Collections.Generic.List<AccessZoneDeviceDto> GetAllAccessZoneDeviceDto()
        {
            // Zone-to-device links are read as flat DTOs. Any joining to zones or devices is left
            // to the caller.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AccessZoneDeviceDto>(null, true));
        }
        public AccessZoneDeviceDto GetAccessZoneDeviceDto(System.Guid id)
        {
            return GenericRepository.Get<AccessZoneDeviceDto>(id);
        }
        /// <summary>
        /// Nothing here checks for an existing link with the same zone and device, so duplicate
        /// rules, if any, depend on the repository or database.
        /// </summary>
        public bool AddAccessZoneDeviceDto(AccessZoneDeviceDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAccessZoneDeviceDto(AccessZoneDeviceDto dto)
        {
            // The same in-place stamping applies. A caller that reuses this dto object afterwards
            // sees the new UpdatedAt.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAccessZoneDeviceDto(System.Guid id)
        {
            // Removes one link row by its own Guid, not by the zone or device id it refers to.
            return GenericRepository.Delete<AccessZoneDeviceDto>(id);
        }

        // AccessZoneEmployee
        public System.Collections.Generic.List<AccessZoneEmployeeDto> GetAllAccessZoneEmployeeDto()
        {
            // Returns a new list on every call, so a caller that adds to or removes from it
            // changes only that copy of the list.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AccessZoneEmployeeDto>(null, true));
        }
        public AccessZoneEmployeeDto GetAccessZoneEmployeeDto(System.Guid id)
        {
            return GenericRepository.Get<AccessZoneEmployeeDto>(id);
        }
        /// <summary>
        /// Inserts the employee-zone link as supplied, and returns false or true as the repository
        /// decides.
        /// </summary>
        public bool AddAccessZoneEmployeeDto(AccessZoneEmployeeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAccessZoneEmployeeDto(AccessZoneEmployeeDto dto)
        {
            // UpdatedAt uses local time. Comparing it with UTC timestamps stored elsewhere needs a
            // time zone conversion first.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAccessZoneEmployeeDto(System.Guid id)
        {
            // The id must be the link row's own key. Passing an employee id matches nothing unless
            // the two Guids happen to coincide.
            return GenericRepository.Delete<AccessZoneEmployeeDto>(id);
        }

        // AccessZoneGroup
        public System.Collections.Generic.List<AccessZoneGroupDto> GetAllAccessZoneGroupDto()
        {
            // Fetches every zone group row. Group membership, if it is held in other tables, is
            // not loaded by this call.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AccessZoneGroupDto>(null, true));
        }
        public AccessZoneGroupDto GetAccessZoneGroupDto(System.Guid id)
        {
            return GenericRepository.Get<AccessZoneGroupDto>(id);
        }
        /// <summary>
        /// No id is generated here. The dto's key value is whatever the caller or the DTO's
        /// constructor provided.
        /// </summary>
        public bool AddAccessZoneGroupDto(AccessZoneGroupDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAccessZoneGroupDto(AccessZoneGroupDto dto)
        {
            // The update overwrites UpdatedAt before the repository sees the object, so any value
            // the caller put there is lost.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAccessZoneGroupDto(System.Guid id)
        {
            return GenericRepository.Delete<AccessZoneGroupDto>(id);
        }

        // Article
        public System.Collections.Generic.List<ArticleDto> GetAllArticleDto()
        {
            // Articles are loaded in full with ToList. A large catalogue means one large list held
            // in memory at once.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<ArticleDto>(null, true));
        }
        public ArticleDto GetArticleDto(System.Guid id)
        {
            return GenericRepository.Get<ArticleDto>(id);
        }
        /// <summary>
        /// The article is stored as given. Related ArticleHistory rows are not written here and
        /// need their own AddArticleHistoryDto call.
        /// </summary>
        public bool AddArticleDto(ArticleDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateArticleDto(ArticleDto dto)
        {
            // Changing an article here does not record an ArticleHistory entry. Only UpdatedAt
            // changes beyond the caller's own edits.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteArticleDto(System.Guid id)
        {
            // Deletes only the article row. History rows and type rows have separate delete
            // methods and are not touched by this call.
            return GenericRepository.Delete<ArticleDto>(id);
        }

        // ArticleType
        public System.Collections.Generic.List<ArticleTypeDto> GetAllArticleTypeDto()
        {
            // Article types are read the same way as articles, through the same GetAll arguments
            // and ToList copy.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<ArticleTypeDto>(null, true));
        }
        public ArticleTypeDto GetArticleTypeDto(System.Guid id)
        {
            return GenericRepository.Get<ArticleTypeDto>(id);
        }
        public bool AddArticleTypeDto(ArticleTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateArticleTypeDto(ArticleTypeDto dto)
        {
            // The stamp is set even when no other field changed, so calling update on an unchanged
            // type still moves UpdatedAt forward.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteArticleTypeDto(System.Guid id)
        {
            return GenericRepository.Delete<ArticleTypeDto>(id);
        }

        // ArticleHistory
        public System.Collections.Generic.List<ArticleHistoryDto> GetAllArticleHistoryDto()
        {
            // History rows come back as one list in whatever order the repository returns. No
            // sorting is applied in this method.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<ArticleHistoryDto>(null, true));
        }
        public ArticleHistoryDto GetArticleHistoryDto(System.Guid id)
        {
            return GenericRepository.Get<ArticleHistoryDto>(id);
        }
        public bool AddArticleHistoryDto(ArticleHistoryDto dto)
        {
            // The history entry is inserted exactly as built, so its link to an article depends on
            // fields the caller filled.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateArticleHistoryDto(ArticleHistoryDto dto)
        {
            // Updating a history entry stamps UpdatedAt like the others, so the stamp records when
            // the entry itself was edited, not when the article changed.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteArticleHistoryDto(System.Guid id)
        {
            return GenericRepository.Delete<ArticleHistoryDto>(id);
        }

        // DeviceAuthenticationType
        public System.Collections.Generic.List<DeviceAuthenticationTypeDto> GetAllDeviceAuthenticationTypeDto()
        {
            // Authentication type rows are returned as a fresh list; an empty table yields an
            // empty list, not null.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceAuthenticationTypeDto>(null, true));
        }
        public DeviceAuthenticationTypeDto GetDeviceAuthenticationTypeDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceAuthenticationTypeDto>(id);
        }
        public bool AddDeviceAuthenticationTypeDto(DeviceAuthenticationTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceAuthenticationTypeDto(DeviceAuthenticationTypeDto dto)
        {
            // Local time is stamped before Update. If Update throws, the exception propagates and
            // the dto keeps the new value.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceAuthenticationTypeDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceAuthenticationTypeDto>(id);
        }

        // AuthenticationPath
        public System.Collections.Generic.List<AuthenticationPathDto> GetAllAuthenticationPathDto()
        {
            // Reads every authentication path row with the shared GetAll options.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AuthenticationPathDto>(null, true));
        }
        public AuthenticationPathDto GetAuthenticationPathDto(System.Guid id)
        {
            return GenericRepository.Get<AuthenticationPathDto>(id);
        }
        public bool AddAuthenticationPathDto(AuthenticationPathDto dto)
        {
            // Path rows are inserted unchanged. Linking devices to a path is done separately
            // through AddAuthenticationPathDeviceDto.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAuthenticationPathDto(AuthenticationPathDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAuthenticationPathDto(System.Guid id)
        {
            // Only the path row is deleted. AuthenticationPathDevice rows have their own delete
            // method and are not removed here.
            return GenericRepository.Delete<AuthenticationPathDto>(id);
        }

        // AuthenticationPathDevice
        public System.Collections.Generic.List<AuthenticationPathDeviceDto> GetAllAuthenticationPathDeviceDto()
        {
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<AuthenticationPathDeviceDto>(null, true));
        }
        public AuthenticationPathDeviceDto GetAuthenticationPathDeviceDto(System.Guid id)
        {
            return GenericRepository.Get<AuthenticationPathDeviceDto>(id);
        }
        public bool AddAuthenticationPathDeviceDto(AuthenticationPathDeviceDto dto)
        {
            // Each path-device link is a separate row with its own Guid, so linking three devices
            // to one path takes three insert calls.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateAuthenticationPathDeviceDto(AuthenticationPathDeviceDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteAuthenticationPathDeviceDto(System.Guid id)
        {
            return GenericRepository.Delete<AuthenticationPathDeviceDto>(id);
        }

        // CardProfile
        public System.Collections.Generic.List<CardProfileDto> GetAllCardProfileDto()
        {
            // Card profiles are read in full; filtering by card type has to happen over the
            // returned list.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<CardProfileDto>(null, true));
        }
        public CardProfileDto GetCardProfileDto(System.Guid id)
        {
            return GenericRepository.Get<CardProfileDto>(id);
        }
        public bool AddCardProfileDto(CardProfileDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCardProfileDto(CardProfileDto dto)
        {
            // The profile is stamped with local time and then passed to Update; the result is
            // returned without further checks.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCardProfileDto(System.Guid id)
        {
            return GenericRepository.Delete<CardProfileDto>(id);
        }

        // CardType
        public System.Collections.Generic.List<CardTypeDto> GetAllCardTypeDto()
        {
            // Card types follow the same read path as every other entity here.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<CardTypeDto>(null, true));
        }
        public CardTypeDto GetCardTypeDto(System.Guid id)
        {
            return GenericRepository.Get<CardTypeDto>(id);
        }
        public bool AddCardTypeDto(CardTypeDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateCardTypeDto(CardTypeDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteCardTypeDto(System.Guid id)
        {
            // Removes the card type row by its Guid. Profiles that refer to it are not examined by
            // this wrapper.
            return GenericRepository.Delete<CardTypeDto>(id);
        }

        // DeviceRestrictTimeZone
        public System.Collections.Generic.List<DeviceRestrictTimeZoneDto> GetAllDeviceRestrictTimeZoneDto()
        {
            // Restrict time zone rows for devices are loaded into one new list.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceRestrictTimeZoneDto>(null, true));
        }
        public DeviceRestrictTimeZoneDto GetDeviceRestrictTimeZoneDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceRestrictTimeZoneDto>(id);
        }
        public bool AddDeviceRestrictTimeZoneDto(DeviceRestrictTimeZoneDto dto)
        {
            // The time zone row is stored as given; start and end values are not validated or
            // ordered here.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceRestrictTimeZoneDto(DeviceRestrictTimeZoneDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceRestrictTimeZoneDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceRestrictTimeZoneDto>(id);
        }

        // DeviceInbioAuthorization
        public System.Collections.Generic.List<DeviceInbioAuthorizationDto> GetAllDeviceInbioAuthorizationDto()
        {
            // Authorization rows are read through the same GetAll call with null and true.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceInbioAuthorizationDto>(null, true));
        }
        public DeviceInbioAuthorizationDto GetDeviceInbioAuthorizationDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceInbioAuthorizationDto>(id);
        }
        public bool AddDeviceInbioAuthorizationDto(DeviceInbioAuthorizationDto dto)
        {
            // Insert receives the authorization dto unchanged, and its boolean goes straight back
            // to the caller.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceInbioAuthorizationDto(DeviceInbioAuthorizationDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceInbioAuthorizationDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceInbioAuthorizationDto>(id);
        }

        // DeviceInbioConfiguration
        public System.Collections.Generic.List<DeviceInbioConfigurationDto> GetAllDeviceInbioConfigurationDto()
        {
            // Configuration rows are returned as a list copy, so editing an item and then calling
            // the update wrapper is needed to persist changes.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceInbioConfigurationDto>(null, true));
        }
        public DeviceInbioConfigurationDto GetDeviceInbioConfigurationDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceInbioConfigurationDto>(id);
        }
        public bool AddDeviceInbioConfigurationDto(DeviceInbioConfigurationDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceInbioConfigurationDto(DeviceInbioConfigurationDto dto)
        {
            // Stamping happens here rather than in the caller, so every configuration change
            // through this method carries a fresh local UpdatedAt.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceInbioConfigurationDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceInbioConfigurationDto>(id);
        }

        // DeviceInbioEvent
        public System.Collections.Generic.List<DeviceInbioEventDto> GetAllDeviceInbioEventDto()
        {
            // Event rows can be numerous, and this reader materialises all of them in one ToList
            // call.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceInbioEventDto>(null, true));
        }
        public DeviceInbioEventDto GetDeviceInbioEventDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceInbioEventDto>(id);
        }
        public bool AddDeviceInbioEventDto(DeviceInbioEventDto dto)
        {
            // Events are inserted one per call; there is no batch insert wrapper in this file.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceInbioEventDto(DeviceInbioEventDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceInbioEventDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceInbioEventDto>(id);
        }

        // DeviceInbioMultiCard
        public System.Collections.Generic.List<DeviceInbioMultiCardDto> GetAllDeviceInbioMultiCardDto()
        {
            // Multi-card rows are read in full with the shared repository options.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceInbioMultiCardDto>(null, true));
        }
        public DeviceInbioMultiCardDto GetDeviceInbioMultiCardDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceInbioMultiCardDto>(id);
        }
        public bool AddDeviceInbioMultiCardDto(DeviceInbioMultiCardDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceInbioMultiCardDto(DeviceInbioMultiCardDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            // The boolean from Update is passed back, so a false result is the only sign that the
            // multi-card row was not changed.
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceInbioMultiCardDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceInbioMultiCardDto>(id);
        }

        // DeviceInbioTriggerEvent
        public System.Collections.Generic.List<DeviceInbioTriggerEventDto> GetAllDeviceInbioTriggerEventDto()
        {
            // Trigger event rows are loaded the same way as the plain event rows above.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceInbioTriggerEventDto>(null, true));
        }
        public DeviceInbioTriggerEventDto GetDeviceInbioTriggerEventDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceInbioTriggerEventDto>(id);
        }
        public bool AddDeviceInbioTriggerEventDto(DeviceInbioTriggerEventDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceInbioTriggerEventDto(DeviceInbioTriggerEventDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceInbioTriggerEventDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceInbioTriggerEventDto>(id);
        }

        // DeviceOpenTimeZone
        public System.Collections.Generic.List<DeviceOpenTimeZoneDto> GetAllDeviceOpenTimeZoneDto()
        {
            // Open time zone rows are read in full, separately from the restrict time zone rows,
            // because each has its own DTO type and repository call.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceOpenTimeZoneDto>(null, true));
        }
        public DeviceOpenTimeZoneDto GetDeviceOpenTimeZoneDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceOpenTimeZoneDto>(id);
        }
        public bool AddDeviceOpenTimeZoneDto(DeviceOpenTimeZoneDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceOpenTimeZoneDto(DeviceOpenTimeZoneDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceOpenTimeZoneDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceOpenTimeZoneDto>(id);
        }

        // DeviceRaspberry
        public System.Collections.Generic.List<DeviceRaspberryDto> GetAllDeviceRaspberryDto()
        {
            // Device rows of this type are all returned at once in a new list.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceRaspberryDto>(null, true));
        }
        public DeviceRaspberryDto GetDeviceRaspberryDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceRaspberryDto>(id);
        }
        public bool AddDeviceRaspberryDto(DeviceRaspberryDto dto)
        {
            // The device dto is inserted exactly as built, including whatever UpdatedAt it already
            // carries.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceRaspberryDto(DeviceRaspberryDto dto)
        {
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceRaspberryDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceRaspberryDto>(id);
        }

        // DeviceSchedule
        public System.Collections.Generic.List<DeviceScheduleDto> GetAllDeviceScheduleDto()
        {
            // Schedule rows come back unsorted, in repository order.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceScheduleDto>(null, true));
        }
        public DeviceScheduleDto GetDeviceScheduleDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceScheduleDto>(id);
        }
        public bool AddDeviceScheduleDto(DeviceScheduleDto dto)
        {
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceScheduleDto(DeviceScheduleDto dto)
        {
            // Schedules get the same local timestamp as every other entity before Update runs.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
        public bool DeleteDeviceScheduleDto(System.Guid id)
        {
            return GenericRepository.Delete<DeviceScheduleDto>(id);
        }

        // DeviceSynchronization
        public System.Collections.Generic.List<DeviceSynchronizationDto> GetAllDeviceSynchronizationDto()
        {
            // Synchronization rows are read in full through the shared GetAll call.
            return System.Linq.Enumerable.ToList(GenericRepository.GetAll<DeviceSynchronizationDto>(null, true));
        }
        public DeviceSynchronizationDto GetDeviceSynchronizationDto(System.Guid id)
        {
            return GenericRepository.Get<DeviceSynchronizationDto>(id);
        }
        public bool AddDeviceSynchronizationDto(DeviceSynchronizationDto dto)
        {
            // A synchronization record is inserted unchanged, and the repository's boolean reports
            // whether the insert succeeded.
            return GenericRepository.Insert(dto);
        }
        public bool UpdateDeviceSynchronizationDto(DeviceSynchronizationDto dto)
        {
            // The last wrapper follows the same order as the rest: the stamp is written first,
            // then Update runs and its result is returned.
            dto.UpdatedAt = System.DateTime.Now;
            return GenericRepository.Update(dto);
        }
    }
}
