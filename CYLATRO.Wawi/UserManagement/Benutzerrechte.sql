-- Rights of the program's users: one row per user and right (the names of BenutzerRecht;
-- "Administrator" grants every right). Read by CYLATRO.Wawi.UserManagement.UserAccountService.
IF OBJECT_ID(N'dbo.tBenutzerRecht', N'U') IS NULL
BEGIN
    CREATE TABLE dbo.tBenutzerRecht
    (
        kBenutzer INT NOT NULL,
        cRecht NVARCHAR(255) NOT NULL,
        CONSTRAINT PK_tBenutzerRecht PRIMARY KEY (kBenutzer, cRecht)
    );
END
