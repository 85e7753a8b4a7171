-- SQL Server schema of the database that SQLServer.cs reads and calls.
CREATE DATABASE Comptabilité;
GO
USE Comptabilité;
GO

-- Valeur is 'Dépense' for expense categories and 'Crédit' for credit ones.
CREATE TABLE TypeFrais (
    idType INT IDENTITY PRIMARY KEY,
    NomType NVARCHAR(100) NOT NULL,
    Valeur NVARCHAR(10) NOT NULL
);
GO

CREATE TABLE Compta (
    idCompta INT IDENTITY PRIMARY KEY,
    DateFrais DATE NOT NULL,
    Periode NVARCHAR(7) NOT NULL,
    Chiffre DECIMAL(10,2) NOT NULL,
    Valeur NVARCHAR(10) NOT NULL,
    idType INT NOT NULL REFERENCES TypeFrais (idType),
    Description NVARCHAR(500)
);
GO

CREATE PROCEDURE GetPeriod AS
    SELECT DISTINCT Periode FROM Compta ORDER BY Periode;
GO
CREATE PROCEDURE AfficheDepense @Periode NVARCHAR(7) AS
    SELECT DateFrais, Chiffre, idType, Description FROM Compta
    WHERE Valeur = N'Dépense' AND Periode = @Periode ORDER BY DateFrais, idCompta;
GO
CREATE PROCEDURE AfficheCredit @Periode NVARCHAR(7) AS
    SELECT DateFrais, Chiffre, idType, Description FROM Compta
    WHERE Valeur = N'Crédit' AND Periode = @Periode ORDER BY DateFrais, idCompta;
GO
CREATE PROCEDURE GetType AS
    SELECT NomType FROM TypeFrais WHERE Valeur = N'Crédit' ORDER BY idType;
GO
CREATE PROCEDURE GetType2 AS
    SELECT NomType FROM TypeFrais WHERE Valeur = N'Dépense' ORDER BY idType;
GO
CREATE PROCEDURE AddType @Type NVARCHAR(100) AS
    INSERT INTO TypeFrais (NomType, Valeur) VALUES (@Type, N'Crédit');
GO
CREATE PROCEDURE AddType2 @Type NVARCHAR(100) AS
    INSERT INTO TypeFrais (NomType, Valeur) VALUES (@Type, N'Dépense');
GO
-- One entry of side @Valeur, dated today; @Montant is text and the server converts it.
CREATE PROCEDURE AddEntry @Valeur NVARCHAR(10), @Montant NVARCHAR(50), @Description NVARCHAR(500), @Type NVARCHAR(100) AS
BEGIN
    DECLARE @idType INT = (SELECT MIN(idType) FROM TypeFrais WHERE NomType = @Type AND Valeur = @Valeur);
    IF @idType IS NULL
        THROW 50000, N'Type inconnu', 1;
    INSERT INTO Compta (DateFrais, Periode, Chiffre, Valeur, idType, Description)
    VALUES (CAST(GETDATE() AS DATE), CONVERT(NCHAR(7), GETDATE(), 126), @Montant, @Valeur, @idType, @Description);
END
GO
CREATE PROCEDURE AddDebit @Montant NVARCHAR(50), @Description NVARCHAR(500), @Type NVARCHAR(100) AS
    EXEC AddEntry N'Dépense', @Montant, @Description, @Type;
GO
CREATE PROCEDURE AddCredit @Montant NVARCHAR(50), @Description NVARCHAR(500), @Type NVARCHAR(100) AS
    EXEC AddEntry N'Crédit', @Montant, @Description, @Type;
GO

CREATE LOGIN app_user WITH PASSWORD = '<password>', DEFAULT_DATABASE = Comptabilité;
CREATE USER app_user FOR LOGIN app_user;
GRANT SELECT, EXECUTE TO app_user;
GO
