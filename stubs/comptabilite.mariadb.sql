-- Stand-in for SQL Server: the schema of src/Comptabilite.sql in MariaDB's dialect, with the
-- database and login of SQLServer.cs's connection string. Loading it again keeps the rows.
-- app_user may also insert and delete, for the tests' rows of other periods.
SET NAMES utf8mb4;
CREATE DATABASE IF NOT EXISTS `Comptabilité` CHARACTER SET utf8mb4;
USE `Comptabilité`;

-- Valeur is 'Dépense' for expense categories and 'Crédit' for credit ones.
CREATE TABLE IF NOT EXISTS TypeFrais (
    idType INT AUTO_INCREMENT PRIMARY KEY,
    NomType VARCHAR(100) NOT NULL,
    Valeur VARCHAR(10) NOT NULL
);

CREATE TABLE IF NOT EXISTS Compta (
    idCompta INT AUTO_INCREMENT PRIMARY KEY,
    DateFrais DATE NOT NULL,
    Periode VARCHAR(7) NOT NULL,
    Chiffre DECIMAL(10,2) NOT NULL,
    Valeur VARCHAR(10) NOT NULL,
    idType INT NOT NULL REFERENCES TypeFrais (idType),
    Description VARCHAR(500)
);

DELIMITER //
CREATE OR REPLACE PROCEDURE GetPeriod()
    SELECT DISTINCT Periode FROM Compta ORDER BY Periode//
CREATE OR REPLACE PROCEDURE AfficheDepense(pPeriode VARCHAR(7))
    SELECT DateFrais, Chiffre, idType, Description FROM Compta
    WHERE Valeur = 'Dépense' AND Periode = pPeriode ORDER BY DateFrais, idCompta//
CREATE OR REPLACE PROCEDURE AfficheCredit(pPeriode VARCHAR(7))
    SELECT DateFrais, Chiffre, idType, Description FROM Compta
    WHERE Valeur = 'Crédit' AND Periode = pPeriode ORDER BY DateFrais, idCompta//
CREATE OR REPLACE PROCEDURE GetType()
    SELECT NomType FROM TypeFrais WHERE Valeur = 'Crédit' ORDER BY idType//
CREATE OR REPLACE PROCEDURE GetType2()
    SELECT NomType FROM TypeFrais WHERE Valeur = 'Dépense' ORDER BY idType//
CREATE OR REPLACE PROCEDURE AddType(pType VARCHAR(100))
    INSERT INTO TypeFrais (NomType, Valeur) VALUES (pType, 'Crédit')//
CREATE OR REPLACE PROCEDURE AddType2(pType VARCHAR(100))
    INSERT INTO TypeFrais (NomType, Valeur) VALUES (pType, 'Dépense')//
-- One entry of side pValeur, dated today; pMontant is text and the server converts it.
CREATE OR REPLACE PROCEDURE AddEntry(pValeur VARCHAR(10), pMontant VARCHAR(50), pDescription VARCHAR(500), pType VARCHAR(100))
BEGIN
    DECLARE vType INT DEFAULT (SELECT MIN(idType) FROM TypeFrais WHERE NomType = pType AND Valeur = pValeur);
    IF vType IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Type inconnu';
    END IF;
    INSERT INTO Compta (DateFrais, Periode, Chiffre, Valeur, idType, Description)
    VALUES (CURDATE(), DATE_FORMAT(CURDATE(), '%Y-%m'), pMontant, pValeur, vType, pDescription);
END//
CREATE OR REPLACE PROCEDURE AddDebit(pMontant VARCHAR(50), pDescription VARCHAR(500), pType VARCHAR(100))
    CALL AddEntry('Dépense', pMontant, pDescription, pType)//
CREATE OR REPLACE PROCEDURE AddCredit(pMontant VARCHAR(50), pDescription VARCHAR(500), pType VARCHAR(100))
    CALL AddEntry('Crédit', pMontant, pDescription, pType)//
DELIMITER ;

CREATE USER IF NOT EXISTS 'app_user'@'localhost' IDENTIFIED BY '<password>';
GRANT SELECT, INSERT, DELETE, EXECUTE ON `Comptabilité`.* TO 'app_user'@'localhost';
