-- OAuth schema: the configuration and token tables of the OAuth module that no other file defines (T-SQL, SQL Server).
-- Run once against the program's database; every statement is guarded so the script can run again.
-- Secrets and tokens are stored AES-encrypted by the module (cClientSecret, cAccessToken, cRefreshToken).
IF OBJECT_ID(N'dbo.tOauthConfig') IS NULL
CREATE TABLE dbo.tOauthConfig (
    cId NVARCHAR(255) NOT NULL PRIMARY KEY,
    cName NVARCHAR(255) NOT NULL,
    nFlow INT NOT NULL,
    cAuthorize NVARCHAR(2000) NOT NULL,
    cToken NVARCHAR(2000) NOT NULL,
    cClientId NVARCHAR(1000) NOT NULL,
    cClientCallback NVARCHAR(2000) NOT NULL,
    cClientSecret NVARCHAR(MAX) NULL,
    cScopes NVARCHAR(MAX) NULL);
GO
IF OBJECT_ID(N'dbo.tOauthToken') IS NULL
CREATE TABLE dbo.tOauthToken (
    kOauthToken INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    cConfigId NVARCHAR(255) NOT NULL,
    dValidUntil DATETIME2 NOT NULL,
    cAccessToken NVARCHAR(MAX) NOT NULL,
    cRefreshToken NVARCHAR(MAX) NULL,
    nInvalid INT NOT NULL DEFAULT 0);
GO
