-- Stored list layouts (one row per user and layout name; the global user's rows are the defaults
-- for everyone). cWert holds the layout as JSON.
IF OBJECT_ID(N'dbo.tUserLayout', N'U') IS NULL
CREATE TABLE dbo.tUserLayout
(
    kUserLayout INT IDENTITY(1, 1) NOT NULL CONSTRAINT PK_tUserLayout PRIMARY KEY,
    kBenutzer INT NOT NULL,
    cName NVARCHAR(255) NOT NULL,
    cWert NVARCHAR(MAX) NULL,
    CONSTRAINT UQ_tUserLayout_kBenutzer_cName UNIQUE (kBenutzer, cName)
);
