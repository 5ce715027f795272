-- Empty phone database (PhoneBook.db, the PhoneBook resource): the tables of the program's SQL.
-- Built with: sqlite3 PhoneBook.db < PhoneBook.sql
-- Types follow the Jet ones the program reads: INTEGER (Long, read as Int32), TINYINT (Byte),
-- BIT (Yes/No, read as bool, default 0), DATETIME (Date/Time, local time).
CREATE TABLE Contact(ID INTEGER PRIMARY KEY AUTOINCREMENT, ContactName TEXT, HomeNumber TEXT, OfficeNumber TEXT, MobileNumber TEXT, OtherNumber TEXT, Other1 TEXT);
CREATE TABLE Contact_TMP(ID INTEGER PRIMARY KEY AUTOINCREMENT, ContactName TEXT, HomeNumber TEXT, OfficeNumber TEXT, MobileNumber TEXT, OtherNumber TEXT, Other1 TEXT);
CREATE TABLE ContactRank(ContactId INTEGER, Rank INTEGER);
CREATE TABLE InOutLog(ID INTEGER PRIMARY KEY AUTOINCREMENT, TheDateTime DATETIME DEFAULT (datetime('now', 'localtime')), CallerName TEXT, CallNumber TEXT, CallType TINYINT, IsMissed BIT DEFAULT 0, IsNewContact BIT DEFAULT 0, IsViewed BIT DEFAULT 0, LineId INTEGER);
-- The call log inserts select from this table, so it holds exactly one row.
CREATE TABLE VersionInfo(Version TEXT);
INSERT INTO VersionInfo VALUES('1.0');
