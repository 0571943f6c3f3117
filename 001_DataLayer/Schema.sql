-- Schema of the back end's database (T-SQL): a table for each entity and each table the SQL reads, and the reference rows the code names.

CREATE TABLE Absences (
    idAbsences uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    reason uniqueidentifier NULL,
    dateOfProccess datetime NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    hours int NULL,
    minutes int NULL,
    numberDays real NULL,
    comments nvarchar(max) NULL,
    justify nvarchar(max) NULL,
    approved bit NULL,
    approvedBySuperior bit NULL,
    setBySoftware bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AbsencesJustification (
    idAbsencesJustification uniqueidentifier NOT NULL PRIMARY KEY,
    idAbsences uniqueidentifier NULL,
    idEmployees uniqueidentifier NULL,
    justificationName nvarchar(max) NULL,
    justificationBytes varbinary(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AcademicDegree (
    idAcademicDegree uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessSchedules (
    idAccessSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    enable bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessZones (
    idAccessZones uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    enable bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessZonesCapacityLog (
    idAccessZonesCapacityLog uniqueidentifier NOT NULL PRIMARY KEY,
    idAccessZones uniqueidentifier NULL,
    status int NULL,
    actualCapacity int NULL,
    actualMaxCapacity int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessZonesDevices (
    idAccessZonesDevices uniqueidentifier NOT NULL PRIMARY KEY,
    idAccessZones uniqueidentifier NULL,
    idDevices uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessZonesEmployees (
    idAccessZonesEmployees uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccessZonesGroups (
    idAccessZonesGroups uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Accounts (
    id nvarchar(450) NOT NULL PRIMARY KEY,
    accountType_id nvarchar(max) NULL,
    state int NULL,
    expirationDate datetime NULL,
    connectionString nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AccountTypes (
    id nvarchar(450) NOT NULL PRIMARY KEY
);
CREATE TABLE AiEmployeeAllowedSchedule (
    idAiEmployeeAllowedSchedule uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AiEmployeeParameters (
    idAiEmployeeParameters uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AiSchedules (
    idAiSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Alarm (
    idAlarm uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Alerts (
    idAlerts uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    idAlertType uniqueidentifier NULL,
    active bit NULL,
    sendToEmployees bit NULL,
    sendToEmployeesSMS bit NULL,
    employeesSubjectTemplate nvarchar(max) NULL,
    employeesBodyTemplate nvarchar(max) NULL,
    sendToSuperior bit NULL,
    sendToSuperiorSMS bit NULL,
    superiorSubjectTemplate nvarchar(max) NULL,
    superiorBodyTemplate nvarchar(max) NULL,
    sendToSpecificEmail nvarchar(max) NULL,
    sendToSpecificSMS nvarchar(max) NULL,
    mergeEmailsIntoOne bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AlertsEmail (
    idAlertsEmail uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployeesAlerts uniqueidentifier NULL,
    emailsToSend nvarchar(max) NULL,
    subjecToSend nvarchar(max) NULL,
    bodyToSend nvarchar(max) NULL,
    attachPath nvarchar(max) NULL,
    dateSend datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AlertsEmailTemplate (
    idAlertsEmailTemplate uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AlertsSMS (
    idAlertsSMS uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployeesAlerts uniqueidentifier NULL,
    numberToSend nvarchar(max) NULL,
    messageToSend nvarchar(max) NULL,
    dateSend datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AlertsType (
    idAlertsType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Approvals (
    idApprovals uniqueidentifier NOT NULL PRIMARY KEY,
    idGeneral uniqueidentifier NULL,
    typeOfApproval nvarchar(max) NULL,
    levelOfApproval int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AptitudeExams (
    idAptitudeExams uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AptitudeExamsEmployee (
    idAptitudeExamsEmployee uniqueidentifier NOT NULL PRIMARY KEY,
    idAptitudeExam uniqueidentifier NULL,
    idEmployee uniqueidentifier NULL,
    exameDate datetime NULL,
    expirationDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Article (
    idArticle uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ArticleHistory (
    idArticleHistory uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ArticleType (
    idArticleType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AuditLog (
    idAuditLog uniqueidentifier NOT NULL PRIMARY KEY,
    action nvarchar(max) NULL,
    actionDate datetime NULL
);
CREATE TABLE AuthenticationPath (
    idAuthenticationPath uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE AuthenticationPathDevices (
    idAuthenticationPathDevices uniqueidentifier NOT NULL PRIMARY KEY,
    idAuthenticationPath uniqueidentifier NULL,
    orderPath int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE BioPhoto (
    idBioPhoto uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Breaks (
    idBreaks uniqueidentifier NOT NULL PRIMARY KEY,
    idSchedules uniqueidentifier NULL,
    breakType uniqueidentifier NULL,
    exitHour datetime NULL,
    entryHour datetime NULL,
    proccessTimeAndMovs bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE BreakType (
    idBreakType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenMenu (
    idCanteenMenu uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenMenuPlate (
    idCanteenMenuPlate uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenMenuReservation (
    idCanteenMenuReservation uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenMovement (
    idCanteenMovement uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenPlate (
    idCanteenPlate uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CanteenPlateType (
    idCanteenPlateType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CardProfile (
    idCardProfile uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CardType (
    idCardType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CareerFunction (
    idCareerFunction uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ChatAttachments (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idChatMessages uniqueidentifier NULL,
    fileName nvarchar(max) NULL,
    fileBytes varbinary(max) NULL,
    fileSize int NULL,
    fileType nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ChatConversationParticipants (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idChatConversations uniqueidentifier NULL,
    idEmployee uniqueidentifier NULL,
    isAdmin bit NULL,
    joinDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ChatConversations (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployeeWhoCreated uniqueidentifier NULL,
    name nvarchar(max) NULL,
    isGroup bit NULL,
    lastMessageAt datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ChatMessageReads (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idChatMessages uniqueidentifier NULL,
    idEmployee uniqueidentifier NULL,
    readAt datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ChatMessages (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idChatConversations uniqueidentifier NULL,
    idEmployeeWhoSent uniqueidentifier NULL,
    content nvarchar(max) NULL,
    sendDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE City (
    idCity uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CloudCountries (
    id int NOT NULL PRIMARY KEY
);
CREATE TABLE CloudDevices (
    id nvarchar(450) NOT NULL PRIMARY KEY
);
CREATE TABLE CloudService (
    idCloudService uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CloudServiceEmployees (
    idCloudServiceEmployees uniqueidentifier NOT NULL PRIMARY KEY,
    idCloudService uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CloudServiceType (
    idCloudServiceType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CloudUsers (
    id nvarchar(450) NOT NULL PRIMARY KEY
);
CREATE TABLE CommandsDevices (
    idCommandsDevices uniqueidentifier NOT NULL PRIMARY KEY,
    idDevices uniqueidentifier NULL,
    done bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CommandsDevicesType (
    idCommandsDevicesType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CompensatoryBreakManualAdjustments (
    idCompensatoryBreakManualAdjustments uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Construction (
    idConstruction uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ConstructionCostCenter (
    idConstructionCostCenter uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ConstructionDevice (
    idConstructionDevice uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ConstructionEmployee (
    idConstructionEmployee uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Contingent (
    idContingent uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    inDays bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Contracts (
    idContract uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CostCenter (
    idCostCenter uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CountPeople (
    idCountPeople uniqueidentifier NOT NULL PRIMARY KEY,
    idDevices uniqueidentifier NULL,
    entryValue int NULL,
    exitValue int NULL,
    registerDate datetime NULL,
    typeRegister int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE CountPeopleManualValue (
    idCountPeopleManualValue uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Country (
    idCountry uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Department (
    idDepartment uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DepartmentHistory (
    idDepartmentHistory uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idDepartment uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL
);
CREATE TABLE DeviceAuthenticationType (
    idDeviceAuthenticationType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceInbioAuthorization (
    idDeviceInbioAuthorization uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceInbioConfiguration (
    idDeviceInbioConfiguration uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceInbioEvent (
    idDeviceInbioEvent uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceInbioMultiCard (
    idDeviceInbioMultiCard uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceInbioTriggerEvent (
    idDeviceInbioTriggerEvent uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceOpenTimeZone (
    idDeviceOpenTimeZone uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceRaspberry (
    idDeviceRaspberry uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceRestrictTimeZone (
    idDeviceRestrictTimeZone uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Devices (
    idDevices uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    serialNumber nvarchar(max) NULL,
    location nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceSchedule (
    idDeviceSchedule uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceSynchronization (
    idDeviceSynchronization uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceTicket (
    idDeviceTicket uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceTimeZone (
    idDeviceTimeZone uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceType (
    idDeviceType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceTypeBrand (
    idDeviceTypeBrand uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DeviceTypeModel (
    idDeviceTypeModel uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DiscountResume (
    idDiscountResume uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Documents (
    idDocuments uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idDocumentsType uniqueidentifier NULL,
    name nvarchar(max) NULL,
    path nvarchar(max) NULL,
    expirationDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DocumentsType (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Door (
    idDoor uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DoorSound (
    idDoorSound uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE DoorType (
    idDoorType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeCareerFunction (
    idEmployeeCareerFunction uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idCareerFunction uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeContract (
    idEmployeeContract uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idContract uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeCostCenterAllocation (
    idEmployeeCostCenterAllocation uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeDependency (
    idEmployeeDependency uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeDoor (
    idEmployeeDoor uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeOperationalSkill (
    idEmployeeOperationalSkill uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idOperationalRequirements uniqueidentifier NULL,
    dateEnd datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeProfile (
    idEmployeeProfile uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idProfile uniqueidentifier NULL,
    dataInit datetime NULL,
    dataEnd datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Employees (
    idEmployees uniqueidentifier NOT NULL PRIMARY KEY,
    number int NULL,
    name nvarchar(max) NULL,
    idDepartment uniqueidentifier NULL,
    enable bit NULL,
    typeOfApproval int NULL,
    deviceNumber int NULL,
    rhEmployeeNumber nvarchar(max) NULL,
    allowAllZones int NULL,
    allowAllTasks int NULL,
    a1 datetime NULL,
    companyEmail nvarchar(max) NULL,
    personalEmail nvarchar(max) NULL,
    companyMobilePhone nvarchar(max) NULL,
    personalMobilePhone nvarchar(max) NULL,
    personalHousePhone nvarchar(max) NULL,
    identityTicket nvarchar(max) NULL,
    identityTicketDate nvarchar(max) NULL,
    identityTicketCity uniqueidentifier NULL,
    fiscalNumber nvarchar(max) NULL,
    socialSecurity nvarchar(max) NULL,
    gender int NULL,
    maritalStatus int NULL,
    dateBirth datetime NULL,
    joinDate datetime NULL,
    exitDate datetime NULL,
    address nvarchar(max) NULL,
    postalCode nvarchar(max) NULL,
    city uniqueidentifier NULL,
    country uniqueidentifier NULL,
    nationality uniqueidentifier NULL,
    passportCountry uniqueidentifier NULL,
    idAcademicDegree uniqueidentifier NULL,
    idProfile uniqueidentifier NULL,
    password nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesAbsences (
    idEmployeesAbsences uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idAbsences uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesAccessSchedules (
    idEmployeesAccessSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesAlerts (
    idEmployeesAlerts uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idAlerts uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesAutomaticInsOuts (
    idEmployeesAutomaticInsOuts uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    active bit NULL,
    beginDate datetime NULL,
    endDate datetime NULL,
    time datetime NULL,
    lastRun datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesBioPhoto (
    idEmployeesBioPhoto uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idBioPhoto uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesContingent (
    idEmployeesContingent uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idContingent uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesContingentValues (
    idEmployeesContingentValues uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployeesContingent uniqueidentifier NULL,
    idEmployees uniqueidentifier NULL,
    idContingent uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    total int NULL,
    used int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesCostCenter (
    idEmployeesCostCenter uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idCostCenter uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesDataChanged (
    idEmployeesDataChanged uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idUsers uniqueidentifier NULL,
    name nvarchar(max) NULL,
    value nvarchar(max) NULL,
    oldValue nvarchar(max) NULL,
    approved bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesDocumentsType (
    idEmployeesDocumentsType uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idDocumentsType uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesFace (
    idEmployeesFace uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idFace uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesFaceVisibleLight (
    idEmployeesFaceVisibleLight uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idFaceVisibleLight uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesFingerPrint (
    idEmployeesFingerPrint uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idFingerPrint uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeSkill (
    idEmployeeSkill uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    idSkill uniqueidentifier NULL,
    dateEnd datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesMonthBalance (
    idEmployeesMonthBalance uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    month int NULL,
    year int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesNotAllowVacations (
    idEmployeesNotAllowVacations uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesPackageHours (
    idEmployeesPackageHours uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    name nvarchar(max) NULL,
    value nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesParameters (
    idEmployeesParameters uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    name nvarchar(max) NULL,
    value nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesPicture (
    idEmployeesPictures uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesProofOfLife (
    idEmployeesProofOfLife uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    status int NULL,
    dateProofOfLife datetime NULL,
    dateNextProofOfLife datetime NULL,
    notes nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesQRCode (
    idEmployeesQRCode uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    imageBytes varbinary(max) NULL,
    generationDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesRfidCards (
    idEmployeesRfidCards uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idRfidCards uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesSalary (
    idEmployeesSalary uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idSalaryType uniqueidentifier NULL,
    value float NULL,
    date datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesScalesServices (
    idEmployeesScalesServices uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    id_ScalesServices uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesTaskManagement (
    idEmployeesTaskManagement uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idTaskManagement uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesTypeExtraHours (
    idEmployeesTypeExtraHours uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    code nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeSuperior (
    idEmployeeSuperior uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idEmployeesSuperior uniqueidentifier NULL,
    level int NULL,
    typeOfLevel nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesVacations (
    idEmployeesVacations uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idVacations uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeesZones (
    idEmployeesZones uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idZones uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeToDelete (
    idEmployeeToDelete uniqueidentifier NOT NULL PRIMARY KEY
);
CREATE TABLE EmployeeToReactivate (
    idEmployeeToReactivate uniqueidentifier NOT NULL PRIMARY KEY
);
CREATE TABLE EmployeeWarnings (
    idEmployeeWarnings uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idWarnings uniqueidentifier NULL,
    readed bit NULL,
    dateReaded datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE EmployeeWorkCity (
    idEmployeeWorkCity uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idCity uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Exceptions (
    idExceptions uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    ignored bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ExceptionType (
    idExceptionType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ExpenseApprovals (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idExpenses uniqueidentifier NULL,
    idEmployees uniqueidentifier NULL,
    approvalStatus int NULL,
    approvalDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ExpenseAttachments (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idExpenses uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Expenses (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idExpenseTypes uniqueidentifier NULL,
    status int NULL,
    description nvarchar(max) NULL,
    requestedValue float NULL,
    approvedValue float NULL,
    approvalLevel int NULL,
    expectedPaymentDate datetime NULL,
    paid bit NULL,
    requestDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ExpenseTypes (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ExtraHours (
    idExtraHours uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    date datetime NULL,
    dateOfProccess datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Face (
    idFace uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FaceVisibleLight (
    idFaceVisibleLight uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FactoryPlateCorrected (
    idFactoryPlateCorrected uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FactoryPlatePair (
    idFactoryPlatePair uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FactoryRegisterVehicle (
    idFactoryRegisterVehicle uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FingerPrint (
    idFingerPrint uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FingerPrintType (
    idFingerPrintType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Functions (
    idFunctions uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE FunctionsRoles (
    idFunctionsRoles uniqueidentifier NOT NULL PRIMARY KEY,
    idFunctions uniqueidentifier NULL,
    idRoles uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Gate (
    idGate uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE GateReader (
    idGateReader uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Groups (
    idGroups uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    enable bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE GroupsAccessSchedules (
    idGroupsAccessSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idTimeZones uniqueidentifier NULL,
    date datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE GroupsEmployees (
    idGroupsEmployees uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idGroups uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE GroupsVisitors (
    idGroupsVisitors uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    idGroups uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Holiday (
    idHoliday uniqueidentifier NOT NULL PRIMARY KEY,
    year int NULL,
    month int NULL,
    day int NULL,
    idDepartment uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackage (
    idHoursPackage uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    year int NULL,
    month int NULL,
    balance int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackageManualAdjustments (
    idHoursPackageManualAdjustments uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    year int NULL,
    month int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackageRealTime (
    idHoursPackageRealTime uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackageRealTimeResume (
    idHoursPackageRealTimeResume uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackageReasonConfiguration (
    idHoursPackageReasonConfiguration uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE HoursPackageResume (
    idHoursPackageResume uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    idTypeHourPackageReal uniqueidentifier NULL,
    minutes int NULL,
    approved bit NULL,
    justificationByEmployee bit NULL,
    locked bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE LedPanelMessage (
    idLedPanelMessage uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE LedPanelMessageType (
    idLedPanelMessageType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Logins (
    id int NOT NULL PRIMARY KEY
);
CREATE TABLE LprInfoReceived (
    idLprInfoReceived uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Machine (
    idMachine uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MailBox (
    idMailBox uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idEmployeesSuperior uniqueidentifier NULL,
    occurrenceDate datetime NULL,
    typeMailBox nvarchar(max) NULL,
    message nvarchar(max) NULL,
    readed bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ManualOpenRegister (
    idManualOpenRegister uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ManualSMS (
    idManualSMS uniqueidentifier NOT NULL PRIMARY KEY,
    dateSend datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ManualSMSResponse (
    idManualSMSResponse uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MaterialRequest (
    idMaterialRequest uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    status int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MaterialRequestFiles (
    idMaterialRequestFiles uniqueidentifier NOT NULL PRIMARY KEY,
    idMaterialRequest uniqueidentifier NULL,
    fileName nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MaterialRequestMessages (
    idMaterialRequestMessages uniqueidentifier NOT NULL PRIMARY KEY,
    idMaterialRequest uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MaterialRequestOptions (
    idMaterialRequestOptions uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MonthSchedules (
    idMonthSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    day1 uniqueidentifier NULL,
    day2 uniqueidentifier NULL,
    day3 uniqueidentifier NULL,
    day4 uniqueidentifier NULL,
    day5 uniqueidentifier NULL,
    day6 uniqueidentifier NULL,
    day7 uniqueidentifier NULL,
    day8 uniqueidentifier NULL,
    day9 uniqueidentifier NULL,
    day10 uniqueidentifier NULL,
    day11 uniqueidentifier NULL,
    day12 uniqueidentifier NULL,
    day13 uniqueidentifier NULL,
    day14 uniqueidentifier NULL,
    day15 uniqueidentifier NULL,
    day16 uniqueidentifier NULL,
    day17 uniqueidentifier NULL,
    day18 uniqueidentifier NULL,
    day19 uniqueidentifier NULL,
    day20 uniqueidentifier NULL,
    day21 uniqueidentifier NULL,
    day22 uniqueidentifier NULL,
    day23 uniqueidentifier NULL,
    day24 uniqueidentifier NULL,
    day25 uniqueidentifier NULL,
    day26 uniqueidentifier NULL,
    day27 uniqueidentifier NULL,
    day28 uniqueidentifier NULL,
    day29 uniqueidentifier NULL,
    day30 uniqueidentifier NULL,
    day31 uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Moviments (
    idMoviments uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    movimentType uniqueidentifier NULL,
    device uniqueidentifier NULL,
    photo nvarchar(max) NULL,
    ignored bit NULL,
    manuallyClassified bit NULL,
    justification nvarchar(max) NULL,
    idUser uniqueidentifier NULL,
    workCode nvarchar(max) NULL,
    aprovmentLevel int NULL,
    idUserJust uniqueidentifier NULL,
    justificationObs nvarchar(max) NULL,
    insertType int NULL,
    latitude float NULL,
    longitude float NULL,
    automaticInOut int NULL,
    approved bit NULL,
    infoString nvarchar(max) NULL,
    idDoor uniqueidentifier NULL,
    idMovimentsDirection uniqueidentifier NULL,
    doorID int NULL,
    isTimeMoviment bit NULL,
    isAccessMoviment bit NULL,
    approvedBySuperior bit NULL,
    eventType int NULL,
    descriptionA nvarchar(max) NULL,
    descriptionB nvarchar(max) NULL,
    descriptionC nvarchar(max) NULL,
    descriptionD nvarchar(max) NULL,
    descriptionE nvarchar(max) NULL,
    ignoreToBreakTime bit NULL,
    streetName nvarchar(max) NULL,
    sentToEticadata bit NULL,
    idZones uniqueidentifier NULL,
    driveMovement bit NULL,
    exported bit NULL,
    idTaskManagement uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsDirection (
    idMovimentsDirection uniqueidentifier NOT NULL PRIMARY KEY,
    nameMovimentsDirection nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsFromDevice (
    idMovimentsFromDevice uniqueidentifier NOT NULL PRIMARY KEY,
    idDevices uniqueidentifier NULL,
    dwEnrollNumber nvarchar(max) NULL,
    dwVerifyMode int NULL,
    dwInOUTMode int NULL,
    dwWorkCode int NULL,
    dwDate datetime NULL,
    doorID int NULL,
    tnaEvent int NULL,
    eventType int NULL,
    imported bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsLog (
    idMovimentsLog uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsReasons (
    idMovimentsReasons uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsSuggested (
    idMovimentsSuggested uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsType (
    idMovimentsType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsVisitors (
    idMovimentsVisitors uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    date datetime NULL,
    device uniqueidentifier NULL,
    movimentType uniqueidentifier NULL,
    idMovimentsDirection uniqueidentifier NULL,
    ignored bit NULL,
    infoString nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE MovimentsVisitorsLog (
    idMovimentsVisitorsLog uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Nationality (
    idNationality uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE News (
    idNews uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE NewsType (
    idNewsType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE NGDispenser (
    idNGDispenser uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE NGReader (
    idNGReader uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE NGRelay (
    idNGRelay uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE OperationalRequirements (
    idOperationalRequirements uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Palm (
    idPalm uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Parameters (
    idParameters uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    value nvarchar(max) NULL,
    defaultValue nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Plates (
    idPlates uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idVisitors uniqueidentifier NULL,
    plate nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Profile (
    idProfile uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    availableToAllDepartments bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ProfileDepartments (
    idProfileDepartments uniqueidentifier NOT NULL PRIMARY KEY,
    idProfile uniqueidentifier NULL,
    idDepartment uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ProfileMonthSchedules (
    idProfileMonthSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idProfile uniqueidentifier NULL,
    idMonthSchedules uniqueidentifier NULL,
    year int NULL,
    month int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Reader (
    idReader uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Reasons (
    idReasons uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    countAbsenteeism bit NULL,
    deleteVacationDay bit NULL,
    addAbsencesOnHolidaysIfHaveSchedule bit NULL,
    adjustFixedPeriod int NULL,
    separateFixedPeriod int NULL,
    discountFromVacations int NULL,
    minDuration int NULL,
    maxDuration int NULL,
    minDurationMinutes int NULL,
    maxDurationMinutes int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ReasonsContingent (
    idReasonsContingent uniqueidentifier NOT NULL PRIMARY KEY,
    idReasons uniqueidentifier NULL,
    idContingent uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE RegisterEntryControl (
    idRegisterEntryControl uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE RegisterEntryControlUser (
    idRegisterEntryControlUser uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Relay (
    idRelay uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Reserve (
    idReserve uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE RfidCards (
    idRfidCards uniqueidentifier NOT NULL PRIMARY KEY,
    number nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Roles (
    idRoles uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL,
    onlyIsData int NULL
);
CREATE TABLE Room (
    idRoom uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE RoomDevice (
    idRoomDevice uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE RoomPlace (
    idRoomPlace uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SalaryType (
    idSalaryType uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Scale (
    idScale uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    date datetime NULL,
    id_ScalesServices uniqueidentifier NULL,
    idSchedules uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ScaleRule (
    idScaleRule uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ScalesServices (
    id_ScalesServices uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ScalesServicesRules (
    idScalesServicesRules uniqueidentifier NOT NULL PRIMARY KEY,
    idScalesServices uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ScalesServicesSchedules (
    idScalesServicesSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    id_ScalesServices uniqueidentifier NULL,
    idSchedules uniqueidentifier NULL,
    numberOfHoursCompensation int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Schedules (
    idSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    availableToAllDepartments bit NULL,
    isento bit NULL,
    weekSchedule bit NULL,
    fixed1 bit NULL,
    fixed2 bit NULL,
    startDayHour datetime NULL,
    entryHour datetime NULL,
    exitHour datetime NULL,
    startEntryHour datetime NULL,
    stopExitHour datetime NULL,
    fixedStart1 datetime NULL,
    fixedStop1 datetime NULL,
    fixedStart2 datetime NULL,
    fixedStop2 datetime NULL,
    minWorkTime datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchedulesBreaks (
    idSchedulesBreaks uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchedulesChanges (
    idSchedulesChanges uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    year int NULL,
    month int NULL,
    day int NULL,
    idScheduleBefore uniqueidentifier NULL,
    idScheduleAfter uniqueidentifier NULL,
    status int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchedulesChangesRequests (
    idSchedulesChangesRequests uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployeesTarget1 uniqueidentifier NULL,
    idEmployeesTarget2 uniqueidentifier NULL,
    date datetime NULL,
    status int NULL,
    statusSuperior int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchedulesDepartments (
    idSchedulesDepartments uniqueidentifier NOT NULL PRIMARY KEY,
    idSchedules uniqueidentifier NULL,
    idDepartment uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchedulesSequences (
    idSchedulesSequences uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchoolSchedule (
    idSchoolSchedule uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SchoolScheduleScale (
    idSchoolScheduleScale uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Sectors (
    idSectors uniqueidentifier NOT NULL PRIMARY KEY,
    number int NULL,
    name nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SectorsDependents (
    idSectorsDependents uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SectorsMachines (
    idSectorsMachines uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Sensor (
    idSensor uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SessionTokens (
    id nvarchar(450) NOT NULL PRIMARY KEY,
    last_Upd datetime NULL
);
CREATE TABLE Skill (
    idSkill uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Space (
    idSpace uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SpaceDevice (
    idSpaceDevice uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SpacePlace (
    idSpacePlace uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SportClassEntry (
    idSportClassEntry uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SportClasses (
    idSportClasses uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    enable bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SportTeamClasses (
    idSportTeamClasses uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    enable bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SportTeamClassesSportClasses (
    idSportTeamClassesSportClasses uniqueidentifier NOT NULL PRIMARY KEY,
    idSportTeamClasses uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SsElement (
    idSsElement uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE [Statistics] (
    idStatistics uniqueidentifier NOT NULL PRIMARY KEY,
    date datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SystemAudit (
    idSystemAudit uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    date datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE SystemAuditType (
    idSystemAuditType uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Tag (
    idTag uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    number nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagement (
    idTaskManagement uniqueidentifier NOT NULL PRIMARY KEY,
    code nvarchar(max) NULL,
    name nvarchar(max) NULL,
    idParent uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagementEmployeesOrMachinesMovements (
    idTaskManagementEmployeesOrMachinesMovements uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idEmployeesThatStarted uniqueidentifier NULL,
    startDate datetime NULL,
    done bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagementMoviment (
    idTaskManagementMoviment uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagementProfile (
    idTaskManagementProfile uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagementSector (
    idTaskManagementSector uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TaskManagementUnit (
    idTaskManagementUnit uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TeleworkPicture (
    idTeleworkPicture uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TemperatureRecord (
    idTemperatureRecord uniqueidentifier NOT NULL PRIMARY KEY,
    date datetime NULL,
    temperature float NULL,
    elevated bit NULL,
    device uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TimeZones (
    idTimeZones uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    active bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TimeZonesEmployeesSchedules (
    idTimeZonesEmployeesSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    idTimeZones uniqueidentifier NULL,
    idDevices uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    doorsInBio int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TimeZonesGroupsSchedules (
    idTimeZonesGroupsSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idGroups uniqueidentifier NULL,
    idTimeZones uniqueidentifier NULL,
    idDevices uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    doorsInBio int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TimeZonesSchedules (
    idTimeZonesSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idTimeZones uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TimeZonesVisitorsSchedules (
    idTimeZonesVisitorsSchedules uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    idTimeZones uniqueidentifier NULL,
    idDevices uniqueidentifier NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    doorsInBio int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TrackingRequests (
    idTrackingRequests uniqueidentifier NOT NULL PRIMARY KEY,
    idGeneral uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Trailer (
    idTrailer uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Training (
    idTraining uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    name nvarchar(max) NULL,
    dateTraining datetime NULL,
    numberOfHours int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TypeExtraHours (
    idTypeExtraHours uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TypeExtraHoursByCountry (
    idTypeExtraHoursByCountry uniqueidentifier NOT NULL PRIMARY KEY,
    idCountry uniqueidentifier NULL,
    code nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE TypeHourPackageReal (
    idTypeHourPackageReal uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UserFunction (
    idUserFunction uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UserPasswordRequestChange (
    idUserPasswordRequestChange uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Users (
    idUsers uniqueidentifier NOT NULL PRIMARY KEY,
    username nvarchar(max) NULL,
    usernameAD nvarchar(max) NULL,
    password nvarchar(max) NULL,
    name nvarchar(max) NULL,
    idEmployees uniqueidentifier NULL,
    idVisitors uniqueidentifier NULL,
    active bit NULL,
    automaticApproval bit NULL,
    adminApproval int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersCostCenter (
    idUsersCostCenter uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idCostCenter uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersDepartment (
    idUsersDepartment uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idDepartment uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersDevices (
    idUsersDevices uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idDevices uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersInDevice (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    id_Employees uniqueidentifier NULL,
    id_Device uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersReasons (
    idUsersReasons uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idReasons uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersRoles (
    idUsersRoles uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idRoles uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersScales (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    id_ScalesServices uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UsersSectors (
    idUsersSectors uniqueidentifier NOT NULL PRIMARY KEY,
    idUsers uniqueidentifier NULL,
    idSectors uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE UserVerificationCode (
    idUserVerificationCode uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Vacations (
    idVacations uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    dateOfProccess datetime NULL,
    startDate datetime NULL,
    endDate datetime NULL,
    typeVacation uniqueidentifier NULL,
    observations nvarchar(max) NULL,
    numberDays real NULL,
    approved bit NULL,
    approvedBySuperior bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VacationsConfiguration (
    idVacationsConfiguration uniqueidentifier NOT NULL PRIMARY KEY,
    firstYear int NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VacationsResume (
    idVacationsResume uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    year int NULL,
    total real NULL,
    used real NULL,
    older real NULL,
    olderApproved bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VacationsType (
    idVacationsType uniqueidentifier NOT NULL PRIMARY KEY,
    vacationsDescription nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Vehicle (
    idVehicle uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VehicleService (
    idVehicleService uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VehicleTrailer (
    idVehicleTrailer uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorAlert (
    idVisitorAlert uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorAssociationRelation (
    idVisitorAssociationRelation uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorCardChargeMoviment (
    idVisitorCardChargeMoviment uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorCardRequisition (
    idVisitorCardRequisition uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitor uniqueidentifier NULL,
    cardNumber nvarchar(max) NULL,
    balance float NULL,
    requisitionDate datetime NULL,
    returnDate datetime NULL,
    expiringDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorCurrentAccounts (
    idVisitorCurrentAccounts uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorNotifications (
    idVisitorNotifications uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorPrintTicket (
    idVisitorPrintTicket uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorPrintTicketLastNumber (
    idVisitorPrintTicketLastNumber uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorQrCode (
    idVisitorQrCode uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Visitors (
    idVisitors uniqueidentifier NOT NULL PRIMARY KEY,
    number int NULL,
    name nvarchar(max) NULL,
    company nvarchar(max) NULL,
    email nvarchar(max) NULL,
    phone nvarchar(max) NULL,
    cellphone nvarchar(max) NULL,
    allowMasterAssociation bit NULL,
    master bit NULL,
    active bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorsAssociations (
    idVisitorsAssociations uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitorsUnder uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorsDoors (
    idVisitorsDoors uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorsInDevice (
    idVisitorsInDevice uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorsPicture (
    idVisitorsPictures uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorSportClass (
    idVisitorSportClass uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorSports (
    idVisitorSports uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorSportTeamClass (
    idVisitorSportTeamClass uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE VisitorsSportAccessZones (
    idVisitorsSportAccessZones uniqueidentifier NOT NULL PRIMARY KEY,
    idVisitors uniqueidentifier NULL,
    startDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Warnings (
    idWarnings uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployees uniqueidentifier NULL,
    title nvarchar(max) NULL,
    publishDate datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WarningsDepartment (
    idWarningsDepartment uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WarningsDocuments (
    idWarningsDocuments uniqueidentifier NOT NULL PRIMARY KEY,
    idWarnings uniqueidentifier NULL,
    documentName nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WarningsDocumentsEmployees (
    idWarningsDocumentsEmployees uniqueidentifier NOT NULL PRIMARY KEY,
    idWarningsDocuments uniqueidentifier NULL,
    idEmployees uniqueidentifier NULL,
    download bit NULL,
    dateDownload datetime NULL,
    readed bit NULL,
    dateReaded datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WorkInformation (
    idWorkInformation uniqueidentifier NOT NULL PRIMARY KEY,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WorkResume (
    idWorkResume uniqueidentifier NOT NULL PRIMARY KEY,
    idEmployee uniqueidentifier NULL,
    date datetime NULL,
    startOfDay datetime NULL,
    endOfDay datetime NULL,
    idWorkInformation uniqueidentifier NULL,
    idSchedule uniqueidentifier NULL,
    fault bit NULL,
    hasExceptions bit NULL,
    hasMovementsToApprove bit NULL,
    hasAbsencesToApprove bit NULL,
    hasVacationsToApprove bit NULL,
    extraHours datetime NULL,
    extraHoursAproved bit NULL,
    closed bit NULL,
    closedToEmployees bit NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE WorkResumeExtraHours (
    idWorkResumeExtraHours uniqueidentifier NOT NULL PRIMARY KEY,
    idWorkResume uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE Zones (
    idZones uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(max) NULL,
    startHour datetime NULL,
    endHour datetime NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ZonesGeofences (
    id uniqueidentifier NOT NULL PRIMARY KEY,
    idZones uniqueidentifier NULL,
    idPolygons uniqueidentifier NULL,
    type nvarchar(max) NULL,
    radius float NULL,
    coordinates nvarchar(max) NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);
CREATE TABLE ZonesTaskManagement (
    idZonesTaskManagement uniqueidentifier NOT NULL PRIMARY KEY,
    idZones uniqueidentifier NULL,
    idTaskManagement uniqueidentifier NULL,
    createdAt datetime NULL,
    updatedAt datetime NULL,
    deletedAt datetime NULL
);

INSERT INTO Employees (idEmployees, number, name, idDepartment, enable, typeOfApproval, deviceNumber, allowAllZones, allowAllTasks, gender, maritalStatus) VALUES ('ec547ec2-13ac-4cfd-9e9a-7ef90d2e904c', 0, N'Admin', '623e6c22-5f51-469d-851e-818b95d5bf33', 1, 0, 0, 0, 0, 0, 0);
INSERT INTO Users (idUsers, username, name, idEmployees, active, automaticApproval, adminApproval) VALUES ('4a4ba34f-3395-4544-843c-db227dd9c1fb', N'admin', N'Admin', 'ec547ec2-13ac-4cfd-9e9a-7ef90d2e904c', 1, 0, 0);
INSERT INTO Roles (idRoles, name, onlyIsData) VALUES ('0fe0dd77-043b-486e-a3ac-b3a6c38c6197', N'Administrador', 0);
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('47dbbf47-5a16-4c7b-85eb-f85f88e83cce', N'P10 - Entrada de trabalho');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('0570cc01-35b1-4060-a64b-dc047fcb5276', N'P15 - Saída para pausa');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('e1129b5a-e175-4e50-8a4c-01a4f89d5a53', N'P20 - Entrada de pausa');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('15fdeb65-f005-4af2-bce3-b65007b2044a', N'P25 - Saída de trabalho');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('ed9390fd-8a05-4f68-8764-750c5ec21001', N'Entrada de horas extra');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('b6fdf1a8-78c0-4d7e-9664-88499cbcdf6b', N'Início de tarefa');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('0dd00db1-2bad-4306-abe8-d4021b099242', N'Fim de tarefa');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('36fed3ea-aede-4fa4-b826-b2e647d372b4', N'Acesso permitido');
INSERT INTO MovimentsType (idMovimentsType, name) VALUES ('3614a504-3664-4d9e-a615-f0093f7fd085', N'Acesso negado');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('4ae7b692-c02e-4d73-8efe-98dc6d55fc6d', N'Aprovação de ausências');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('67e53436-010b-4114-b841-17873db7f93f', N'Aprovação de movimentos');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('6585a892-2a87-423c-ae81-46d9cff7e598', N'Aprovação de férias');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('949addc7-4635-499a-9991-3237fd9833a0', N'Marcação de ausências');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('304da8f8-af2c-417e-ae88-d1a7ed492270', N'Marcação de movimentos');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('5886f16d-6db3-45ba-a1f2-4602988a7f79', N'Marcação de férias');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('2ea0b28a-e601-41a8-8307-7fc9a56d3632', N'Desmarcação de férias');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('2cd4dd1d-1b03-41bb-82a3-70302c3a3674', N'Ausências, férias e movimentos por aprovar');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('5ca3fac0-657c-431e-a0af-9a0e8a4ba0b5', N'Pedido de despesas');
INSERT INTO AlertsType (idAlertsType, name) VALUES ('f7fc47d7-c3a0-4a4f-80eb-bd96f49406dd', N'Despesas aprovadas ou rejeitadas');
INSERT INTO VacationsType (idVacationsType, vacationsDescription) VALUES ('cd377df0-f2a4-43d5-94a4-08269e810df7', N'Dia inteiro');
INSERT INTO VacationsType (idVacationsType, vacationsDescription) VALUES ('ddfd095c-6f90-4c0f-a031-19975e887510', N'Manhã');
INSERT INTO VacationsType (idVacationsType, vacationsDescription) VALUES ('9b1f1ec1-6713-43a7-bfdd-60831485a69a', N'Tarde');
INSERT INTO TypeHourPackageReal (idTypeHourPackageReal) VALUES ('fec647e4-7048-47a1-89c3-a11610e9c45b');
INSERT INTO TypeHourPackageReal (idTypeHourPackageReal) VALUES ('73377209-7af9-4987-86f7-af9032b8678a');
INSERT INTO Reasons (idReasons, name, countAbsenteeism, deleteVacationDay, addAbsencesOnHolidaysIfHaveSchedule, adjustFixedPeriod, separateFixedPeriod, discountFromVacations, minDuration, maxDuration, minDurationMinutes, maxDurationMinutes) VALUES ('1e2e4b86-6f94-4d32-9535-eae7a772acea', N'Falta', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO Reasons (idReasons, name, countAbsenteeism, deleteVacationDay, addAbsencesOnHolidaysIfHaveSchedule, adjustFixedPeriod, separateFixedPeriod, discountFromVacations, minDuration, maxDuration, minDurationMinutes, maxDurationMinutes) VALUES ('15329310-bc35-4d88-9e71-05f92671a30d', N'Falta parcial', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO Department (idDepartment, name) VALUES ('623e6c22-5f51-469d-851e-818b95d5bf33', N'Geral');
INSERT INTO Profile (idProfile, name, availableToAllDepartments) VALUES ('88ef540a-3a00-4187-9cd8-89bd5877e692', N'Geral', 0);
INSERT INTO Schedules (idSchedules, name, availableToAllDepartments, isento, weekSchedule, fixed1, fixed2) VALUES ('0c4ee874-5dfc-4f9d-8b8f-be71e65fb8af', N'Geral', 0, 0, 0, 0, 0);
INSERT INTO MovimentsDirection (idMovimentsDirection, nameMovimentsDirection) VALUES ('d4a7affe-5bb3-421f-a164-9165291a737f', N'Entrada');
INSERT INTO UsersRoles (idUsersRoles, idUsers, idRoles) VALUES ('34fa6f9e-9ea7-519e-8e52-0ffff042b502', '4a4ba34f-3395-4544-843c-db227dd9c1fb', '0fe0dd77-043b-486e-a3ac-b3a6c38c6197');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('eb0cbc97-48d7-5d19-a636-80f4039041a7', N'approvalByLevels', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('9ce8ba03-9987-519b-aa00-9303be11bd41', N'approvalLevelUp', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('bd365e80-ef59-51b1-aedc-700d964a4bad', N'approvalByLevelsVacations', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('ab568979-e1d1-5c6d-a1ae-62bcda150279', N'approvalByLevelsAbsences', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('21d38d9d-938c-5357-b930-42a03e7c0c81', N'approvalByLevelsMoviments', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('361d2d4a-c435-5f14-a2cc-f0f368da2df0', N'approvalExtraHoursRequired', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('54e68c3b-41f0-5224-86f8-7de0a649bfda', N'automaticRecalcData', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('c55075c5-8962-561d-9277-9f1690ae6404', N'vacationsWithoutSchedule', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('7ae53fc8-5fce-52a2-af42-7f27cbaefc62', N'timeBetweenMovs', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('b9f61411-8ab0-54a2-9af6-ed28a967918b', N'needApprovedBySuperior', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('b6681aac-7d05-5f7c-96dc-e5baee70dbe8', N'limitDepartmentVacations', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('a1c97227-3bae-5b06-8252-95453732dc88', N'validateEmployeeEnable', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('b86277bb-cb14-5e72-8682-fd90dffd0b0b', N'validateEmployeeIdentityTicketDate', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('4317e2c4-ffd4-559a-8745-cb905bf00907', N'validateEmployeeAptitudeExams', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('c0b1bb08-5d5c-520f-bc8e-c3775a03ce43', N'validateEmployeeA1', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('01d21471-3c56-5c2e-948f-ca7daf317c22', N'useLocalTime', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('671c7ec6-0814-57a2-8244-3ef81de5cd7f', N'needMobileTaskManagementMovementsApproval', N'0', N'0');
INSERT INTO Parameters (idParameters, name, value, defaultValue) VALUES ('747be71f-9f49-5227-91cb-758d86b0f8dd', N'gmtTime', N'UTC', N'UTC');
