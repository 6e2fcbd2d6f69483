-- The views' configuration beyond their tables: view settings, field aliases and flags, code lists,
-- address blocks and the country codes users type for an ISO country.
CREATE TABLE sys_viewsettings (view TEXT PRIMARY KEY, family TEXT, dupecheck TEXT, recyclebin INTEGER DEFAULT 0);
INSERT INTO sys_viewsettings VALUES ('Adressen', 'Adressen', 'Firma, PLZ', 1), ('Kontakte', 'Aktivitaeten', '', 0);

CREATE TABLE sys_fields (view TEXT NOT NULL, field TEXT NOT NULL, alias TEXT, readonly INTEGER DEFAULT 0,
  casesensitive INTEGER DEFAULT 0, gdpr INTEGER DEFAULT 0, PRIMARY KEY (view, field));
INSERT INTO sys_fields VALUES ('Adressen', 'ID', 'Adress-ID', 1, 1, 0), ('Adressen', 'Firma', 'Firmenname', 0, 0, 0),
  ('Adressen', 'Name', 'Nachname', 0, 0, 1), ('Adressen', 'Vorname', 'Vorname', 0, 0, 1),
  ('Adressen', 'Strasse', 'Straße', 0, 0, 1), ('Adressen', 'PLZ', 'Postleitzahl', 0, 0, 0),
  ('Adressen', 'Telefon', 'Telefon', 0, 0, 1), ('Adressen', 'EMail', 'E-Mail', 0, 0, 1),
  ('Adressen', 'UStID', 'USt-IdNr.', 0, 1, 0), ('Adressen', 'Geburtstag', 'Geburtsdatum', 0, 0, 1),
  ('Kontakte', 'ID', 'Kontakt-ID', 1, 1, 0), ('Kontakte', 'AdressID', 'Adresse', 1, 1, 0);

CREATE TABLE sys_codes (view TEXT NOT NULL, field TEXT NOT NULL, idx INTEGER NOT NULL, code TEXT NOT NULL,
  PRIMARY KEY (view, field, idx));
INSERT INTO sys_codes VALUES ('Adressen', 'Land', 1, 'DE'), ('Adressen', 'Land', 2, 'AT'), ('Adressen', 'Land', 3, 'CH'),
  ('Kontakte', 'Betreff', 1, 'Angebot'), ('Kontakte', 'Betreff', 2, 'Auftrag'), ('Kontakte', 'Betreff', 3, 'Anruf');

CREATE TABLE sys_addressinfos (id TEXT PRIMARY KEY, view TEXT NOT NULL, name TEXT NOT NULL, street TEXT,
  housenumber TEXT, zip TEXT, city TEXT, country TEXT, federalstate TEXT, county TEXT, district TEXT);
INSERT INTO sys_addressinfos (id, view, name, street, zip, city, country) VALUES
  ('{3B0E8C52-7A41-4F1D-9C6E-25D4A8F01B73}', 'Adressen', 'Hauptanschrift', 'Strasse', 'PLZ', 'Ort', 'Land');

CREATE TABLE sys_countries (usercode TEXT PRIMARY KEY COLLATE NOCASE, iso TEXT NOT NULL);
INSERT INTO sys_countries VALUES ('D', 'DE'), ('DE', 'DE'), ('Deutschland', 'DE'), ('A', 'AT'), ('AT', 'AT'),
  ('Österreich', 'AT'), ('CH', 'CH'), ('Schweiz', 'CH');
INSERT INTO sys_project VALUES ('DefaultISOCountry', 'DE');
