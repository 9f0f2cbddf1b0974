-- Ticket list and details: groups, notes, calls, drafts, files, signatures, predefined answers, reminders and the two views the list reads (T-SQL, SQL Server).
-- Runs after Ticketsystem.sql; every statement is guarded so the script can run again.
IF COL_LENGTH(N'Ticketsystem.tTicket', N'kErsteller') IS NULL ALTER TABLE Ticketsystem.tTicket ADD kErsteller INT NULL;
IF COL_LENGTH(N'Ticketsystem.tTicket', N'dErinnerung') IS NULL ALTER TABLE Ticketsystem.tTicket ADD dErinnerung DATETIME2 NULL;
-- The writer of an outgoing message; a key per message address (the answer editor matches addresses by it).
IF COL_LENGTH(N'Ticketsystem.tNachricht', N'kBenutzer') IS NULL ALTER TABLE Ticketsystem.tNachricht ADD kBenutzer INT NULL;
IF COL_LENGTH(N'Ticketsystem.tNachrichtAdresse', N'kNachrichtAdresse') IS NULL ALTER TABLE Ticketsystem.tNachrichtAdresse ADD kNachrichtAdresse INT IDENTITY(1,1) NOT NULL;
GO
IF OBJECT_ID(N'Ticketsystem.tGruppe') IS NULL
CREATE TABLE Ticketsystem.tGruppe (
    kGruppe INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kElternGruppe INT NOT NULL DEFAULT 0,
    cName NVARCHAR(255) NOT NULL,
    cFarbe NVARCHAR(20) NULL,
    nSortierung INT NOT NULL DEFAULT 0);
GO
IF OBJECT_ID(N'Ticketsystem.tTicketGruppe') IS NULL
CREATE TABLE Ticketsystem.tTicketGruppe (
    kTicketGruppe INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTicket INT NOT NULL,
    kGruppe INT NOT NULL);
GO
-- Notes and phone calls of a ticket (messages are in tNachricht).
IF OBJECT_ID(N'Ticketsystem.tNotiz') IS NULL
CREATE TABLE Ticketsystem.tNotiz (
    kNotiz INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTicket INT NOT NULL,
    kBenutzer INT NULL,
    cInhalt NVARCHAR(MAX) NULL,
    dErstellt DATETIME2 NOT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tTelefonat') IS NULL
CREATE TABLE Ticketsystem.tTelefonat (
    kTelefonat INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTicket INT NOT NULL,
    kBenutzer INT NULL,
    nRichtung INT NOT NULL,
    cGespraechspartner NVARCHAR(255) NULL,
    cTelefonnummer NVARCHAR(100) NULL,
    cInhalt NVARCHAR(MAX) NULL,
    dBeginn DATETIME2 NULL,
    nDauerSekunden INT NOT NULL DEFAULT 0,
    dErstellt DATETIME2 NOT NULL);
GO
-- Unsent answers, notes and calls of a user on a ticket (one of each per user and ticket).
IF OBJECT_ID(N'Ticketsystem.tEntwurf') IS NULL
CREATE TABLE Ticketsystem.tEntwurf (
    kEntwurf INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTicket INT NOT NULL,
    kBenutzer INT NOT NULL,
    nTyp INT NOT NULL,
    cInhalt NVARCHAR(MAX) NULL,
    cEmpfaenger NVARCHAR(MAX) NULL,
    cBetreff NVARCHAR(1000) NULL,
    kEmailAusgangskanal INT NULL,
    nRichtung INT NOT NULL DEFAULT 0,
    cGespraechspartner NVARCHAR(255) NULL,
    cTelefonnummer NVARCHAR(100) NULL,
    dGeaendert DATETIME2 NOT NULL);
GO
-- Stored files of notes, calls and drafts.
IF OBJECT_ID(N'Ticketsystem.tDatei') IS NULL
CREATE TABLE Ticketsystem.tDatei (
    kDatei INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cDateiname NVARCHAR(255) NOT NULL,
    cHash NVARCHAR(64) NULL,
    nGroesse INT NOT NULL,
    bInhalt VARBINARY(MAX) NOT NULL,
    kBenutzer INT NULL,
    dErstellt DATETIME2 NOT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tEntwurfAnhang') IS NULL
CREATE TABLE Ticketsystem.tEntwurfAnhang (
    kEntwurfAnhang INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kEntwurf INT NOT NULL,
    kDatei INT NOT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tNotizAnhang') IS NULL
CREATE TABLE Ticketsystem.tNotizAnhang (
    kNotizAnhang INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kNotiz INT NOT NULL,
    kDatei INT NOT NULL);
GO
IF OBJECT_ID(N'Ticketsystem.tTelefonatAnhang') IS NULL
CREATE TABLE Ticketsystem.tTelefonatAnhang (
    kTelefonatAnhang INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kTelefonat INT NOT NULL,
    kDatei INT NOT NULL);
GO
-- Text blocks each user keeps to insert into answers.
IF OBJECT_ID(N'Ticketsystem.tVordefinierteAntwort') IS NULL
CREATE TABLE Ticketsystem.tVordefinierteAntwort (
    kVordefinierteAntwort INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kBenutzer INT NOT NULL,
    cName NVARCHAR(50) NOT NULL,
    cInhaltHtml NVARCHAR(MAX) NULL);
GO
-- Signatures of the users, per outgoing mailbox (kEmailAusgangskanal NULL: for every mailbox).
IF OBJECT_ID(N'Ticketsystem.tSignatur') IS NULL
CREATE TABLE Ticketsystem.tSignatur (
    kSignatur INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kBenutzer INT NOT NULL,
    kEmailAusgangskanal INT NULL,
    cInhaltHtml NVARCHAR(MAX) NULL);
GO
-- Workflow events offered for tickets.
IF OBJECT_ID(N'Ticketsystem.tWorkflowEvent') IS NULL
CREATE TABLE Ticketsystem.tWorkflowEvent (
    kWorkflowEvent INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL,
    nAktiv BIT NOT NULL DEFAULT 1);
GO
CREATE OR ALTER VIEW Ticketsystem.vTicketLabels AS
SELECT tg.kTicketGruppe AS TicketLabelKey, tg.kTicket AS TicketKey, g.kGruppe AS LabelKey, g.cName AS Displayname, g.cFarbe AS ColorCode
FROM Ticketsystem.tTicketGruppe tg
JOIN Ticketsystem.tGruppe g ON g.kGruppe = tg.kGruppe;
GO
-- One row per ticket and user: HasUnseenChanges is that user's read state of the ticket.
CREATE OR ALTER VIEW Ticketsystem.vTicketliste AS
SELECT t.kTicket AS TicketKey, t.cTicketNummer AS TicketId, t.cBetreff AS Title,
    (SELECT TOP 1 n.cInhalt FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket ORDER BY n.dErstellt DESC) AS Content,
    t.kStatus AS TicketStatusKey, s.cName AS TicketStatusName, CAST(t.nPrioritaet AS TINYINT) AS TicketPriority,
    t.kBearbeiter AS AssigneeKey, bb.cName AS AssigneeFullName,
    t.kKunde AS CustomerKey, LTRIM(RTRIM(ISNULL(a.cFirma + ' ', '') + ISNULL(a.cVorname + ' ', '') + ISNULL(a.cName, ''))) AS CustomerName, k.cKundenNr AS Kundennummer,
    t.kLieferant AS LieferantKey, l.cFirma AS LieferantName, l.cLiefNr AS Lieferantennummer,
    (SELECT COUNT(*) FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket) AS MessageCount,
    ISNULL((SELECT TOP 1 n.nRichtung FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket ORDER BY n.dErstellt DESC), 0) AS LastMessageDirection,
    ISNULL((SELECT MAX(n.dErstellt) FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket), t.dErstellt) AS DatumNeuesteNachricht,
    t.dErstellt AS Erstelldatum, t.dErinnerung AS ReminderDate,
    CAST(CASE WHEN t.dPapierkorb IS NULL THEN 0 ELSE 1 END AS BIT) AS IsInPaperbin,
    u.kBenutzer AS NachrichtGelesenNutzer,
    CAST(CASE WHEN gl.kTicket IS NULL THEN 1 ELSE 0 END AS BIT) AS HasUnseenChanges
FROM Ticketsystem.tTicket t
CROSS JOIN dbo.tBenutzer u
LEFT JOIN Ticketsystem.tGelesen gl ON gl.kTicket = t.kTicket AND gl.kBenutzer = u.kBenutzer
LEFT JOIN Ticketsystem.tStatus s ON s.kStatus = t.kStatus
LEFT JOIN dbo.tBenutzer bb ON bb.kBenutzer = t.kBearbeiter
LEFT JOIN dbo.tKunde k ON k.kKunde = t.kKunde
LEFT JOIN dbo.tAdresse a ON a.kKunde = t.kKunde AND a.nStandard = 1 AND a.nTyp = 1
LEFT JOIN dbo.tLieferant l ON l.kLieferant = t.kLieferant;
GO
