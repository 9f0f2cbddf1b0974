-- Ticketsystem schema: the tables of the service desk that no other file defines (T-SQL, SQL Server).
-- Run once against the program's database; every statement is guarded so the script can run again.
IF SCHEMA_ID(N'Ticketsystem') IS NULL EXEC(N'CREATE SCHEMA Ticketsystem');
GO
IF OBJECT_ID(N'Ticketsystem.tEinstellung') IS NULL
CREATE TABLE Ticketsystem.tEinstellung (
    cName NVARCHAR(100) NOT NULL PRIMARY KEY,
    cWert NVARCHAR(MAX) NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tStatus') IS NULL
CREATE TABLE Ticketsystem.tStatus (
    kStatus INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL,
    cFarbe NVARCHAR(20) NULL,
    nSortierung INT NOT NULL DEFAULT 0,
    nGeschlossen BIT NOT NULL DEFAULT 0);
GO
-- The standard statuses of a new database (new tickets and mail are filed under the first); the quick filters take the marked one as resolved.
IF NOT EXISTS (SELECT 1 FROM Ticketsystem.tStatus)
INSERT INTO Ticketsystem.tStatus (cName, nSortierung, nGeschlossen) VALUES (N'Offen', 1, 0), (N'In Bearbeitung', 2, 0), (N'Gelöst', 3, 1);
GO
IF OBJECT_ID(N'Ticketsystem.tEmailAusgangskanal') IS NULL
CREATE TABLE Ticketsystem.tEmailAusgangskanal (
    kEmailAusgangskanal INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL,
    cServer NVARCHAR(255) NOT NULL,
    nPort INT NOT NULL,
    nVerschluesselung INT NOT NULL,
    cBenutzer NVARCHAR(255) NULL,
    cPasswort NVARCHAR(MAX) NULL,
    cEmailAdresse NVARCHAR(255) NOT NULL,
    nStandard BIT NOT NULL DEFAULT 0,
    kStatusNachAntwort INT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tEmailEingangskanal') IS NULL
CREATE TABLE Ticketsystem.tEmailEingangskanal (
    kEmailEingangskanal INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL,
    nProtokoll INT NOT NULL,
    cServer NVARCHAR(255) NOT NULL,
    nPort INT NOT NULL,
    nVerschluesselung INT NOT NULL,
    cBenutzer NVARCHAR(255) NULL,
    cPasswort NVARCHAR(MAX) NULL,
    cEmailAdresse NVARCHAR(255) NULL,
    nIntervallMinuten INT NOT NULL DEFAULT 0,
    nMaxAlterTage INT NOT NULL DEFAULT 0,
    kStatusNeueNachricht INT NULL,
    kStatusNeueAntwort INT NULL,
    nGeleseneAbholen BIT NOT NULL DEFAULT 0,
    nLoeschModus INT NOT NULL DEFAULT 0,
    nNeuesteUidImap BIGINT NULL,
    kEmailAusgangskanal INT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tTicket') IS NULL
CREATE TABLE Ticketsystem.tTicket (
    kTicket INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cTicketNummer NVARCHAR(50) NOT NULL,
    cBetreff NVARCHAR(1000) NOT NULL,
    kStatus INT NULL,
    kBearbeiter INT NULL,
    kKunde INT NULL,
    kLieferant INT NULL,
    nPrioritaet INT NOT NULL DEFAULT 0,
    dErstellt DATETIME2 NOT NULL,
    dGeaendert DATETIME2 NOT NULL,
    dPapierkorb DATETIME2 NULL,
    nAnsprechpartnerErkannt BIT NOT NULL DEFAULT 0);
GO
IF OBJECT_ID(N'Ticketsystem.tNachricht') IS NULL
CREATE TABLE Ticketsystem.tNachricht (
    kNachricht INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTicket INT NOT NULL,
    cBetreff NVARCHAR(1000) NULL,
    cInhalt NVARCHAR(MAX) NULL,
    cInhaltHtml NVARCHAR(MAX) NULL,
    nRichtung INT NOT NULL,
    dErstellt DATETIME2 NOT NULL,
    cAbsender NVARCHAR(255) NULL,
    cAntwortAdresse NVARCHAR(255) NULL,
    kEmailEingangskanal INT NULL,
    kEmailAusgangskanal INT NULL,
    nVollstaendig BIT NOT NULL DEFAULT 0,
    nVorgangserkennungGelaufen BIT NOT NULL DEFAULT 0);
GO
IF OBJECT_ID(N'Ticketsystem.tNachrichtAdresse') IS NULL
CREATE TABLE Ticketsystem.tNachrichtAdresse (
    kNachricht INT NOT NULL,
    cEmail NVARCHAR(255) NOT NULL,
    nTyp INT NOT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tNachrichtAnhang') IS NULL
CREATE TABLE Ticketsystem.tNachrichtAnhang (
    kNachrichtAnhang INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kNachricht INT NOT NULL,
    cDateiname NVARCHAR(255) NOT NULL,
    bInhalt VARBINARY(MAX) NOT NULL,
    cContentId NVARCHAR(255) NULL,
    nInline BIT NOT NULL DEFAULT 0);
GO
IF OBJECT_ID(N'Ticketsystem.tEmailUid') IS NULL
CREATE TABLE Ticketsystem.tEmailUid (
    kEmailEingangskanal INT NOT NULL,
    cUid NVARCHAR(255) NOT NULL,
    kNachricht INT NULL,
    PRIMARY KEY (kEmailEingangskanal, cUid));
GO
IF OBJECT_ID(N'Ticketsystem.tGelesen') IS NULL
CREATE TABLE Ticketsystem.tGelesen (
    kTicket INT NOT NULL,
    kBenutzer INT NOT NULL,
    PRIMARY KEY (kTicket, kBenutzer));
GO
IF OBJECT_ID(N'Ticketsystem.tNachrichtVorgang') IS NULL
CREATE TABLE Ticketsystem.tNachrichtVorgang (
    kNachricht INT NOT NULL,
    nVorgangsTyp INT NOT NULL,
    cVorgangId NVARCHAR(100) NOT NULL,
    kKunde INT NULL,
    kLieferant INT NULL);
GO
-- Mail addresses of customers and suppliers, for the contact recognition.
IF OBJECT_ID(N'Ticketsystem.tKontaktEmail') IS NULL
CREATE TABLE Ticketsystem.tKontaktEmail (
    cEmail NVARCHAR(255) NOT NULL,
    kKunde INT NULL,
    kLieferant INT NULL);
GO
-- Numbers of business records (orders, invoices, deliveries …) with their customer or supplier, searched by the record recognition.
IF OBJECT_ID(N'Ticketsystem.tVorgangsnummer') IS NULL
CREATE TABLE Ticketsystem.tVorgangsnummer (
    nVorgangsTyp INT NOT NULL,
    cVorgangId NVARCHAR(100) NOT NULL,
    cNummer NVARCHAR(100) NOT NULL,
    kKunde INT NULL,
    kLieferant INT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tErlaubterDateityp') IS NULL
CREATE TABLE Ticketsystem.tErlaubterDateityp (
    cDateityp NVARCHAR(20) NOT NULL PRIMARY KEY);
GO
IF OBJECT_ID(N'Ticketsystem.tVertrauenswuerdigerAbsender') IS NULL
CREATE TABLE Ticketsystem.tVertrauenswuerdigerAbsender (
    cAbsender NVARCHAR(255) NOT NULL,
    nTyp INT NOT NULL,
    PRIMARY KEY (cAbsender, nTyp));
GO
-- Which installation fetches mail (one row, renewed by its holder).
IF OBJECT_ID(N'Ticketsystem.tSessionLock') IS NULL
CREATE TABLE Ticketsystem.tSessionLock (
    kSessionLock INT NOT NULL PRIMARY KEY,
    cInstanz NVARCHAR(50) NOT NULL,
    cHostname NVARCHAR(255) NOT NULL,
    nProcessId INT NOT NULL,
    dErneuert DATETIME2 NOT NULL);
GO
-- Settings per user (e.g. the ticket list's filters).
IF OBJECT_ID(N'Ticketsystem.tBenutzerEinstellung') IS NULL
CREATE TABLE Ticketsystem.tBenutzerEinstellung (
    kBenutzer INT NOT NULL,
    cName NVARCHAR(100) NOT NULL,
    cWert NVARCHAR(MAX) NULL,
    PRIMARY KEY (kBenutzer, cName));
GO
