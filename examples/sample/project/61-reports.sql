-- The project's instant reports: the template text of each (fields as [Field]) and the view it reports on.
CREATE TABLE sys_reports (name TEXT PRIMARY KEY, description TEXT, view TEXT NOT NULL, template TEXT NOT NULL);
INSERT INTO sys_reports VALUES ('Adressliste', 'Alle Adressen mit Ort und Telefon', 'Adressen', '[Firma], [PLZ] [Ort]: [Telefon]' || char(10)),
  ('Kontaktliste', 'Kontakte mit Datum und Betreff', 'Kontakte', '[Datum] [Betreff] ([AdressID])' || char(10));
