-- The database schema of the service for MariaDB: one table an entity of Daten.ContainerverwaltungEntities,
-- the TruncateTime function that the MySQL provider of Entity Framework calls for DbFunctions.TruncateTime,
-- and the one Settings row that the service needs to start. Run it in the service's database; it can run again.

CREATE TABLE IF NOT EXISTS Kunde (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Kundennummer VARCHAR(50),
    Name VARCHAR(255) NOT NULL,
    Inaktiv BOOL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Container (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Containernummer VARCHAR(50) NOT NULL,
    Inaktiv BOOL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Containertyp (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Bezeichnung VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS Containeraktion (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Bezeichnung VARCHAR(255) NOT NULL,
    IsHilfaktion BOOL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Vernichtungsgrad (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Bezeichnung VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS Schicht (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Bezeichnung VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS Artikel (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Artikelnummer VARCHAR(50),
    Bezeichnung VARCHAR(255) NOT NULL,
    Manuell BOOL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Anschrift (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    KundenID INT NOT NULL,
    Strasse VARCHAR(255),
    PLZ VARCHAR(10),
    Ort VARCHAR(255),
    IsLieferanschrift BOOL NOT NULL DEFAULT 0,
    Inaktiv BOOL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Tour (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Bezeichnung VARCHAR(255),
    Datum DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS Anforderung (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    AnschriftID INT NOT NULL,
    TourID INT NULL,
    Datum DATETIME NULL,
    Referenz VARCHAR(255),
    Unterschrift LONGTEXT,
    UnterschriftFahrer LONGTEXT,
    Bemerkung TEXT
);

CREATE TABLE IF NOT EXISTS Anforderungsitem (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    AnforderungID INT NOT NULL,
    ContainertypID INT NULL,
    ContaineraktionID INT NULL,
    VernichtungsgradID INT NULL,
    ArtikelID INT NULL,
    Menge INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS WiederkehrendeAnforderung (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    AnschriftID INT NOT NULL,
    Wochentag INT NOT NULL
);

-- IDs are handed out by the service (SyncVorgaenge), not by the database.
CREATE TABLE IF NOT EXISTS Vorgang (
    ID INT PRIMARY KEY,
    KundenID INT NOT NULL,
    AnschriftID INT NOT NULL,
    ContainerID INT NULL,
    ArtikelID INT NULL,
    AnforderungID INT NULL,
    ReferenzAnforderungID INT NULL,
    Menge INT NOT NULL DEFAULT 0,
    DatumAuslieferung DATETIME NULL,
    DatumAbholung DATETIME NULL,
    Abgerechnet BOOL NOT NULL DEFAULT 0
);

-- RechnungslaufTag is a DayOfWeek (0 = Sunday, 1 = Monday, ...).
CREATE TABLE IF NOT EXISTS Settings (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    RechnungslaufTag INT NOT NULL,
    RechnungslaufZeit TIME NOT NULL,
    RechnungslaufLastRun DATETIME NULL,
    RechnungslaufPfad VARCHAR(255) NOT NULL
);

CREATE OR REPLACE FUNCTION TruncateTime(d DATETIME) RETURNS DATETIME DETERMINISTIC RETURN DATE(d);

INSERT INTO Settings (RechnungslaufTag, RechnungslaufZeit, RechnungslaufPfad)
SELECT 1, '06:00:00', '/var/lib/containerverwaltung/Rechnungslauf' FROM DUAL
WHERE NOT EXISTS (SELECT * FROM Settings);
