-- Group visibilities of the service desk (T-SQL, SQL Server): the program's user groups, their members, and which user
-- groups see a ticket group (a group without rows is seen by everyone). Runs after Ticketsystem.sql; can run again.
IF OBJECT_ID(N'dbo.tBenutzergruppe') IS NULL
CREATE TABLE dbo.tBenutzergruppe (
    kBenutzergruppe INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL);
GO
IF OBJECT_ID(N'dbo.tBenutzerBenutzergruppe') IS NULL
CREATE TABLE dbo.tBenutzerBenutzergruppe (
    kBenutzer INT NOT NULL,
    kBenutzergruppe INT NOT NULL,
    CONSTRAINT PK_tBenutzerBenutzergruppe PRIMARY KEY (kBenutzer, kBenutzergruppe));
GO
IF OBJECT_ID(N'Ticketsystem.tBenutzergruppeGruppe') IS NULL
CREATE TABLE Ticketsystem.tBenutzergruppeGruppe (
    kGruppe INT NOT NULL,
    kBenutzergruppe INT NOT NULL,
    CONSTRAINT PK_tBenutzergruppeGruppe PRIMARY KEY (kGruppe, kBenutzergruppe));
GO
