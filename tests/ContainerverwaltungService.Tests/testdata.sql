-- The rows that every test starts from; the Settings row is set back to the schema's values.
DELETE FROM Vorgang; DELETE FROM Anforderungsitem; DELETE FROM Anforderung; DELETE FROM WiederkehrendeAnforderung;
DELETE FROM Tour; DELETE FROM Anschrift; DELETE FROM Kunde; DELETE FROM Container; DELETE FROM Containertyp;
DELETE FROM Containeraktion; DELETE FROM Vernichtungsgrad; DELETE FROM Schicht; DELETE FROM Artikel;
UPDATE Settings SET RechnungslaufTag = 1, RechnungslaufZeit = '06:00:00', RechnungslaufLastRun = NULL;

INSERT INTO Kunde (ID, Kundennummer, Name, Inaktiv) VALUES (1, 'K1', 'Müller GmbH', 0), (2, 'K2', 'Schmidt AG', 0), (3, 'K3', 'Alt KG', 1);
INSERT INTO Container (ID, Containernummer, Inaktiv) VALUES (1, 'C-001', 0), (2, 'C-002', 1);
INSERT INTO Containertyp (ID, Bezeichnung) VALUES (1, '240 l Tonne');
INSERT INTO Containeraktion (ID, Bezeichnung, IsHilfaktion) VALUES (1, 'Stellen', 0), (2, 'Umsetzen', 1);
INSERT INTO Vernichtungsgrad (ID, Bezeichnung) VALUES (1, 'P-4');
INSERT INTO Schicht (ID, Bezeichnung) VALUES (1, 'Frühschicht');
INSERT INTO Artikel (ID, Artikelnummer, Bezeichnung, Manuell) VALUES (1, 'A1', 'Altpapier', 1), (2, 'A2', 'Pauschale', 0);
INSERT INTO Anschrift (ID, KundenID, Strasse, PLZ, Ort, IsLieferanschrift, Inaktiv) VALUES
    (1, 1, 'Hauptstr. 1', '10115', 'Berlin', 1, 0), (2, 2, 'Ringweg 2', '20095', 'Hamburg', 1, 0),
    (3, 1, 'Postfach 3', '10117', 'Berlin', 0, 0), (4, 2, 'Altweg 4', '20097', 'Hamburg', 1, 1);
INSERT INTO Tour (ID, Bezeichnung, Datum) VALUES
    (1, 'Gestern', CURDATE() - INTERVAL 1 DAY + INTERVAL 30 MINUTE), (2, 'Vorgestern', CURDATE() - INTERVAL 2 DAY + INTERVAL 23 HOUR),
    (3, 'Morgen', CURDATE() + INTERVAL 1 DAY);
INSERT INTO Anforderung (ID, AnschriftID, TourID, Referenz) VALUES (1, 1, 1, 'REF-1'), (2, 2, NULL, NULL);
INSERT INTO Anforderungsitem (ID, AnforderungID, ContainertypID, ContaineraktionID, VernichtungsgradID, ArtikelID, Menge) VALUES
    (1, 1, 1, 1, 1, NULL, 1), (2, 1, NULL, NULL, NULL, 1, 3);
INSERT INTO WiederkehrendeAnforderung (ID, AnschriftID, Wochentag) VALUES (1, 2, 3);
-- 1 and 5 open, 2 and 3 finished, 4 finished and invoiced.
INSERT INTO Vorgang (ID, KundenID, AnschriftID, ContainerID, ArtikelID, AnforderungID, ReferenzAnforderungID, Menge, DatumAuslieferung, DatumAbholung, Abgerechnet) VALUES
    (1, 1, 1, 1, NULL, 1, NULL, 1, '2026-12-01 10:00:00', NULL, 0),
    (2, 1, 1, NULL, 1, 1, NULL, 5, '2026-12-02 09:00:00', '2026-12-03 09:00:00', 0),
    (3, 2, 2, 1, NULL, 2, NULL, 1, '2026-12-02 11:00:00', '2026-12-04 12:00:00', 0),
    (4, 2, 2, 1, NULL, 2, NULL, 1, '2026-11-02 11:00:00', '2026-11-04 12:00:00', 1),
    (5, 2, 2, 1, NULL, 2, 1, 1, '2026-12-05 08:00:00', NULL, 0);
