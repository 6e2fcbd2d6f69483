-- The sample project's views: one table each, registered in sys_views, and their relations.
CREATE TABLE sys_views (name TEXT PRIMARY KEY, alias TEXT, tablename TEXT NOT NULL, primarykey TEXT NOT NULL, tagid TEXT);
INSERT INTO sys_views VALUES ('Adressen', 'Adressen', 'Adressen', 'ID', 'ADR'),
  ('Kontakte', 'Kontakte', 'Kontakte', 'ID', 'KON'), ('Dokumente', 'Dokumente', 'Dokumente', 'ID', 'DOK');

CREATE TABLE sys_relations (name TEXT PRIMARY KEY, alias TEXT, view TEXT NOT NULL, field TEXT NOT NULL,
  foreignview TEXT NOT NULL, foreignfield TEXT NOT NULL, reltype INTEGER DEFAULT 1, cascade INTEGER DEFAULT 0);
INSERT INTO sys_relations VALUES ('AdressenKontakte', 'Kontakte der Adresse', 'Adressen', 'ID', 'Kontakte', 'AdressID', 1, 1),
  ('AdressenDokumente', 'Dokumente der Adresse', 'Adressen', 'ID', 'Dokumente', 'AdressID', 1, 1);

CREATE TABLE Adressen (ID TEXT PRIMARY KEY, Firma VARCHAR(80), Name VARCHAR(40), Vorname VARCHAR(40),
  Strasse VARCHAR(80), PLZ VARCHAR(10), Ort VARCHAR(40), Land VARCHAR(2), Telefon VARCHAR(30), EMail VARCHAR(80),
  UStID VARCHAR(20), Umsatz DECIMAL(12,2), Geburtstag DATE, Notiz TEXT, Bild BLOB);
INSERT INTO Adressen (ID, Firma, Name, Vorname, Strasse, PLZ, Ort, Land, Telefon, EMail, UStID, Umsatz, Geburtstag) VALUES
  ('A1', 'Müller GmbH', 'Müller', 'Max', 'Hauptstraße 1', '80331', 'München', 'DE', '+49 89 123456', 'max@mueller.example', 'DE123456789', 12500.50, '1970-03-15'),
  ('A2', 'Schmidt AG', 'Schmidt', 'Sabine', 'Ringweg 7', '10115', 'Berlin', 'DE', '+49 30 987654', 'sabine@schmidt.example', 'DE987654321', 8200, '1982-11-02'),
  ('A3', 'Huber KG', 'Huber', 'Hans', 'Gasse 3', '1010', 'Wien', 'AT', '+43 1 555123', 'hans@huber.example', 'ATU12345678', 430.75, NULL);

CREATE TABLE Kontakte (ID TEXT PRIMARY KEY, AdressID TEXT, Datum DATETIME, Betreff VARCHAR(80), Text TEXT);
INSERT INTO Kontakte VALUES ('K1', 'A1', '2026-11-03 10:00:00', 'Angebot', 'Angebot besprochen'),
  ('K2', 'A1', '2026-11-20 14:30:00', 'Auftrag', 'Auftrag erteilt'), ('K3', 'A2', '2026-12-01 09:15:00', 'Anruf', 'Rückruf erbeten');

CREATE TABLE Dokumente (ID TEXT PRIMARY KEY, AdressID TEXT, Dateiname VARCHAR(260), Beschreibung VARCHAR(80), Inhalt BLOB);

CREATE TABLE sys_sortorders (view TEXT NOT NULL, idx INTEGER NOT NULL, name TEXT NOT NULL, fields TEXT NOT NULL, PRIMARY KEY (view, idx));
INSERT INTO sys_sortorders VALUES ('Adressen', 1, 'Firma', 'Firma'), ('Adressen', 2, 'Ort und Name', 'Ort, Name'),
  ('Kontakte', 1, 'Datum', 'Datum');
