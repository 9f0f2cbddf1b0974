-- Service desk dialogs: ticket numbers, saved filters, the columns the create/edit dialog and the mailbox management store
-- (T-SQL, SQL Server). Runs after Ticketsystem.sql and Ticketliste.sql; every statement is guarded so the script can run again.
IF COL_LENGTH(N'Ticketsystem.tTicket', N'nVonBenutzerErstellt') IS NULL ALTER TABLE Ticketsystem.tTicket ADD nVonBenutzerErstellt BIT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tNachricht', N'nEingebetteteBilderAnzeigen') IS NULL ALTER TABLE Ticketsystem.tNachricht ADD nEingebetteteBilderAnzeigen BIT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tNachrichtAnhang', N'nFreigabeStatus') IS NULL ALTER TABLE Ticketsystem.tNachrichtAnhang ADD nFreigabeStatus INT NOT NULL DEFAULT 0;
GO
-- Ticket number range of each company: the next number is prefix + (last number + 1) with nStellen digits.
IF OBJECT_ID(N'Ticketsystem.tNummernkreis') IS NULL
CREATE TABLE Ticketsystem.tNummernkreis (
    kFirma INT NOT NULL PRIMARY KEY,
    cPraefix NVARCHAR(20) NOT NULL DEFAULT N'T',
    nLetzteNummer INT NOT NULL DEFAULT 0,
    nStellen INT NOT NULL DEFAULT 6);
GO
-- Saved search filters of the users; cFilter holds the serialized criteria.
IF OBJECT_ID(N'dbo.tBenutzerSuchfilter') IS NULL
CREATE TABLE dbo.tBenutzerSuchfilter (
    kBenutzerSuchfilter INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kBenutzer INT NOT NULL,
    nModus INT NOT NULL DEFAULT 0,
    nTyp INT NOT NULL,
    cBezeichnung NVARCHAR(255) NULL,
    cFilter NVARCHAR(MAX) NULL);
GO
-- Mailbox management: login mode and OAuth token of each mailbox, groups of the incoming mailboxes.
IF COL_LENGTH(N'Ticketsystem.tEmailAusgangskanal', N'nAuthentifizierung') IS NULL ALTER TABLE Ticketsystem.tEmailAusgangskanal ADD nAuthentifizierung INT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tEmailAusgangskanal', N'nOauthProvider') IS NULL ALTER TABLE Ticketsystem.tEmailAusgangskanal ADD nOauthProvider INT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tEmailAusgangskanal', N'kOauthToken') IS NULL ALTER TABLE Ticketsystem.tEmailAusgangskanal ADD kOauthToken INT NULL;
IF COL_LENGTH(N'Ticketsystem.tEmailEingangskanal', N'nAuthentifizierung') IS NULL ALTER TABLE Ticketsystem.tEmailEingangskanal ADD nAuthentifizierung INT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tEmailEingangskanal', N'nOauthProvider') IS NULL ALTER TABLE Ticketsystem.tEmailEingangskanal ADD nOauthProvider INT NOT NULL DEFAULT 0;
IF COL_LENGTH(N'Ticketsystem.tEmailEingangskanal', N'kOauthToken') IS NULL ALTER TABLE Ticketsystem.tEmailEingangskanal ADD kOauthToken INT NULL;
GO
IF OBJECT_ID(N'Ticketsystem.tEmailEingangskanalGruppe') IS NULL
CREATE TABLE Ticketsystem.tEmailEingangskanalGruppe (
    kEmailEingangskanal INT NOT NULL,
    kGruppe INT NOT NULL,
    PRIMARY KEY (kEmailEingangskanal, kGruppe));
GO
