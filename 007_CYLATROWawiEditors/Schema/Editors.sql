-- Tables the editors (007) read and write that no other file of the program defines.
-- Plain T-SQL for SQL Server; each table is created only when it is missing.

IF OBJECT_ID(N'dbo.tLand', N'U') IS NULL
    CREATE TABLE dbo.tLand (
        cISO  CHAR(2)       NOT NULL PRIMARY KEY,
        cName NVARCHAR(255) NOT NULL
    );

IF OBJECT_ID(N'dbo.tBundesland', N'U') IS NULL
    CREATE TABLE dbo.tBundesland (
        cLandISO CHAR(2)       NOT NULL,
        cKuerzel NVARCHAR(10)  NOT NULL,
        cName    NVARCHAR(255) NOT NULL,
        CONSTRAINT PK_tBundesland PRIMARY KEY (cLandISO, cKuerzel)
    );

-- Postal codes with their city; cLand holds the country name as shown in tLand.cName.
IF OBJECT_ID(N'dbo.tPLZ', N'U') IS NULL
    CREATE TABLE dbo.tPLZ (
        cPLZ  NVARCHAR(20)  NOT NULL,
        cOrt  NVARCHAR(255) NOT NULL,
        cLand NVARCHAR(255) NOT NULL
    );

IF OBJECT_ID(N'dbo.tFirma', N'U') IS NULL
    CREATE TABLE dbo.tFirma (
        kFirma   INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        cLandISO CHAR(2) NULL
    );

-- The VAT ids of an own company, one per country.
IF OBJECT_ID(N'dbo.tFirmaUStIdNr', N'U') IS NULL
    CREATE TABLE dbo.tFirmaUStIdNr (
        kFirma   INT          NOT NULL,
        cLandISO CHAR(2)      NOT NULL,
        cUStId   NVARCHAR(20) NOT NULL,
        CONSTRAINT PK_tFirmaUStIdNr PRIMARY KEY (kFirma, cLandISO)
    );

-- Program options as key and text value (numeric flags: 0/1).
IF OBJECT_ID(N'dbo.tOptions', N'U') IS NULL
    CREATE TABLE dbo.tOptions (
        cKey   NVARCHAR(255) NOT NULL PRIMARY KEY,
        cValue NVARCHAR(MAX) NULL
    );

IF OBJECT_ID(N'dbo.tKunde', N'U') IS NULL
    CREATE TABLE dbo.tKunde (
        kKunde INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        kFirma INT NULL
    );

-- VAT id confirmations per customer with the address they were requested for.
IF OBJECT_ID(N'dbo.tKundeUstIdPruefung', N'U') IS NULL
    CREATE TABLE dbo.tKundeUstIdPruefung (
        kKundeUstIdPruefung INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        kKunde    INT           NOT NULL,
        cUstId    NVARCHAR(20)  NOT NULL,
        nGueltig  BIT           NOT NULL,
        dPruefung DATETIME      NOT NULL,
        cFirma    NVARCHAR(255) NULL,
        cStrasse  NVARCHAR(255) NULL,
        cPLZ      NVARCHAR(20)  NULL,
        cOrt      NVARCHAR(255) NULL
    );

-- History entries of customers and orders; nTyp is the HistoryTyp, cAntwort the service answer of a VAT id check.
IF OBJECT_ID(N'dbo.tHistorie', N'U') IS NULL
    CREATE TABLE dbo.tHistorie (
        kHistorie       INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        nTyp            INT           NOT NULL,
        kKunde          INT           NOT NULL,
        kAuftrag        INT           NULL,
        kVorgang        INT           NULL,
        nWorkflowObjekt INT           NULL,
        kBenutzer       INT           NULL,
        dErstellt       DATETIME      NOT NULL,
        cText           NVARCHAR(MAX) NULL,
        cAntwort        NVARCHAR(MAX) NULL
    );

-- User notes of customers (kAuftrag NULL) and orders.
IF OBJECT_ID(N'dbo.tNotiz', N'U') IS NULL
    CREATE TABLE dbo.tNotiz (
        kNotiz    INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        kKunde    INT           NOT NULL,
        kAuftrag  INT           NULL,
        kBenutzer INT           NULL,
        dErstellt DATETIME      NOT NULL,
        cText     NVARCHAR(MAX) NOT NULL
    );

-- Settings objects per user, stored as JSON under the name of their UserSettingKey.
IF OBJECT_ID(N'dbo.tBenutzerEinstellung', N'U') IS NULL
    CREATE TABLE dbo.tBenutzerEinstellung (
        kBenutzer   INT           NOT NULL,
        cSchluessel NVARCHAR(255) NOT NULL,
        cWert       NVARCHAR(MAX) NULL,
        CONSTRAINT PK_tBenutzerEinstellung PRIMARY KEY (kBenutzer, cSchluessel)
    );
