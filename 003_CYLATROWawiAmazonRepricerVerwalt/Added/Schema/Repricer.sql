-- Tables of the repricer administration (003) that no other file of the program defines.
-- Plain T-SQL for SQL Server; each is created only when it is missing. dbo.pf_user and
-- dbo.pf_amazon_angebot belong to the program's database already.

IF SCHEMA_ID(N'Repricer') IS NULL
    EXEC(N'CREATE SCHEMA Repricer');

-- The repricer setting of each storefront (nPlattform) of a seller account (dbo.pf_user.kUser).
IF OBJECT_ID(N'Repricer.tMarktplatz', N'U') IS NULL
    CREATE TABLE Repricer.tMarktplatz (
        kMarktplatz INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        kUser       INT     NOT NULL,
        nPlattform  INT     NOT NULL,
        nAktiv      TINYINT NOT NULL DEFAULT 0,
        CONSTRAINT UQ_Repricer_tMarktplatz_kUser_nPlattform UNIQUE (kUser, nPlattform)
    );

-- The repricer's tasks per storefront; deactivating a storefront deactivates its active tasks.
IF OBJECT_ID(N'Repricer.tTask', N'U') IS NULL
    CREATE TABLE Repricer.tTask (
        kTask      INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        nPlattform INT     NOT NULL,
        nAktiv     TINYINT NOT NULL DEFAULT 1
    );
