-- The tables of a new database (blank.s3db, copied to llb.s3db on a new install). DbStructure.CheckFields
-- creates SystemSetting, VersionControl, SupportTicket, Attachment and ExpenseAttachment and adds the
-- columns of its migrations, so they are not here. Declared types decide the .NET type read back:
-- INTEGER gives Int64, BOOLEAN gives Boolean, REAL gives Double, DATETIME gives DateTime.

CREATE TABLE [Device] (
    [DeviceId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [VehicleUid] INTEGER NOT NULL DEFAULT 0,
    [DeviceSerial] VARCHAR(50),
    [RegistrationDate] VARCHAR(50),
    [RegistrationNumber] VARCHAR(50),
    [Password] VARCHAR(50),
    [Make] VARCHAR(100),
    [Year] VARCHAR(10),
    [OdometerStart] REAL NOT NULL DEFAULT 0,
    [PurchaseValue] INTEGER NOT NULL DEFAULT 0,
    [Closed] BOOLEAN NOT NULL DEFAULT 0,
    [AutoUpdate] BOOLEAN NOT NULL DEFAULT 0,
    [LastPointer] INTEGER NOT NULL DEFAULT 0,
    [PasswordSaved] BOOLEAN NOT NULL DEFAULT 0,
    [HasAgps] INTEGER NOT NULL DEFAULT 0,
    [AutoAgps] INTEGER NOT NULL DEFAULT 0);

CREATE TABLE [Trip] (
    [TripId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [DeviceId] INTEGER NOT NULL DEFAULT 0,
    [StartDate] DATETIME NOT NULL,
    [EndDate] DATETIME NOT NULL,
    [StartDescription] VARCHAR(255),
    [EndDescription] VARCHAR(255),
    [TripTypeId] INTEGER NOT NULL DEFAULT 0,
    [TripType] VARCHAR(100),
    [Distance] REAL NOT NULL DEFAULT 0,
    [Duration] INTEGER NOT NULL DEFAULT 0,
    [TripData] BLOB,
    [TripReason] VARCHAR(255),
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0,
    [StartTagId] INTEGER NOT NULL DEFAULT 0,
    [EndTagId] INTEGER NOT NULL DEFAULT 0,
    [StartLatitude] REAL,
    [StartLongitude] REAL,
    [EndLatitude] REAL,
    [EndLongitude] REAL,
    [StartTagState] INTEGER NOT NULL DEFAULT 0,
    [EndTagState] INTEGER NOT NULL DEFAULT 0,
    [IsInvalid] BOOLEAN NOT NULL DEFAULT 0,
    [IsAutoMarked] BOOLEAN NOT NULL DEFAULT 0,
    [PoiCount] INTEGER NOT NULL DEFAULT 0);

CREATE TABLE [TripLink] (
    [LinkId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [TripId] INTEGER NOT NULL,
    [ParentId] INTEGER NOT NULL,
    [Action] VARCHAR(20) NOT NULL);

-- Ids 1 and 2 are the built-in business and private types; custom types get ids above 2.
CREATE TABLE [TripType] (
    [TripTypeId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [DeviceId] INTEGER NOT NULL DEFAULT 0,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [Description] VARCHAR(100),
    [IconIndex] INTEGER NOT NULL DEFAULT 0,
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);
INSERT INTO [TripType] ([TripTypeId], [Description]) VALUES (1, 'Business');
INSERT INTO [TripType] ([TripTypeId], [Description]) VALUES (2, 'Private');

CREATE TABLE [Odometer] (
    [OdometerId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [DeviceId] INTEGER NOT NULL,
    [Date] DATETIME NOT NULL,
    [Reading] REAL NOT NULL DEFAULT 0,
    [Type] INTEGER NOT NULL DEFAULT 1);

-- Ids are given by the code: above 0 for downloaded place names, below 0 for private ones.
CREATE TABLE [GeoName] (
    [GeoNameId] INTEGER PRIMARY KEY NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [DeviceId] INTEGER,
    [Description] VARCHAR(255),
    [Latitude] REAL NOT NULL,
    [Longitude] REAL NOT NULL,
    [Altitude] REAL NOT NULL DEFAULT 0,
    [Type] VARCHAR(50),
    [BlockName] VARCHAR(50),
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [Expenses] (
    [ExpenseId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [DeviceId] INTEGER NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [TypeId] INTEGER NOT NULL,
    [Description] VARCHAR(255),
    [Value] REAL NOT NULL DEFAULT 0,
    [Volume] REAL NOT NULL DEFAULT 0,
    [Attachment] BLOB,
    [DateIncurred] DATETIME NOT NULL,
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [Rules] (
    [RuleId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [DeviceId] INTEGER NOT NULL,
    [TripTypeId] INTEGER NOT NULL,
    [StartTagId] INTEGER NOT NULL,
    [EndTagId] INTEGER NOT NULL,
    [Reverse] BOOLEAN NOT NULL DEFAULT 0,
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [RuleTags] (
    [RuleTagId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [RuleId] INTEGER NOT NULL,
    [Description] VARCHAR(255),
    [IsDefault] BOOLEAN NOT NULL DEFAULT 0,
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [BusinessReason] (
    [BusinessReasonId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [DeviceId] INTEGER NOT NULL,
    [BusinessReason] VARCHAR(255),
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [Reminders] (
    [ReminderId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserId] INTEGER NOT NULL DEFAULT 0,
    [DeviceId] INTEGER NOT NULL,
    [TypeId] INTEGER NOT NULL DEFAULT 0,
    [Description] VARCHAR(255),
    [StartDate] DATETIME,
    [EndDate] DATETIME,
    [IntervalType] INTEGER NOT NULL DEFAULT 0,
    [IntervalValue] INTEGER NOT NULL DEFAULT 0,
    [BasedOn] VARCHAR(15),
    [ServiceInterval] INTEGER NOT NULL DEFAULT 0,
    [MileageReminder] INTEGER NOT NULL DEFAULT 0,
    [ReminderRepeatCount] INTEGER NOT NULL DEFAULT 0,
    [ReminderRepeatInterval] VARCHAR(15),
    [FinalCount] INTEGER NOT NULL DEFAULT 0,
    [FinalInterval] VARCHAR(15),
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0,
    [DateCaptured] DATETIME,
    [DateUpdated] DATETIME,
    [MileageNextDueAt] INTEGER NOT NULL DEFAULT 0,
    [DueDateCalculated] BOOLEAN NOT NULL DEFAULT 0,
    [FirstDateReminderFired] BOOLEAN NOT NULL DEFAULT 0,
    [ServiceTimeInterval] INTEGER NOT NULL DEFAULT 0,
    [DueMileageCalculated] BOOLEAN NOT NULL DEFAULT 0,
    [LicenceRenewalCalculated] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [UserSettings] (
    [SettingId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserId] INTEGER NOT NULL,
    [DbDate] DATETIME,
    [StopInterval] INTEGER NOT NULL DEFAULT 0,
    [YearStartMonth] INTEGER NOT NULL DEFAULT 1,
    [MapProviderId] INTEGER NOT NULL DEFAULT 0,
    [ReportsFolder] VARCHAR(255),
    [AlternativeReportsFolder] VARCHAR(255));

CREATE TABLE [SystemUser] (
    [UserId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [UserRoleId] INTEGER NOT NULL DEFAULT 0,
    [Identity] VARCHAR(100),
    [Name] VARCHAR(100),
    [Surname] VARCHAR(100),
    [Email] VARCHAR(255),
    [Country] VARCHAR(100),
    [DateOfBirth] DATETIME,
    [Province] VARCHAR(100),
    [IsSent] BOOLEAN NOT NULL DEFAULT 0,
    [Purchased] INTEGER NOT NULL DEFAULT 0,
    [ForgotPassword] VARCHAR(255),
    [DataSent] BOOLEAN NOT NULL DEFAULT 0,
    [SecurityQuestion1] VARCHAR(255),
    [SecurityAnswer1] VARCHAR(255),
    [SecurityQuestion2] VARCHAR(255),
    [SecurityAnswer2] VARCHAR(255),
    [SecurityQuestion3] VARCHAR(255),
    [SecurityAnswer3] VARCHAR(255),
    [Username] VARCHAR(100),
    [Password] VARCHAR(100),
    [AllowMarketing] BOOLEAN NOT NULL DEFAULT 0,
    [IsDeleted] BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE [Report] (
    [ReportId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    [Name] VARCHAR(100),
    [Fields] TEXT,
    [Filter] TEXT);
