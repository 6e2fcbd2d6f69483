-- The input forms' layout: each row puts a field or a web element of a view's form into a container
-- on a card page.
CREATE TABLE sys_formelements (view TEXT NOT NULL, cardpage TEXT NOT NULL, container TEXT NOT NULL,
  kind TEXT NOT NULL, name TEXT NOT NULL, PRIMARY KEY (view, kind, name));
INSERT INTO sys_formelements VALUES ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Firma'),
  ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Name'), ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Vorname'),
  ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Strasse'), ('Adressen', 'Allgemein', 'Anschrift', 'field', 'PLZ'),
  ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Ort'), ('Adressen', 'Allgemein', 'Anschrift', 'field', 'Land'),
  ('Adressen', 'Allgemein', 'Anschrift', 'webelement', 'Karte'),
  ('Adressen', 'Allgemein', 'Kommunikation', 'field', 'Telefon'), ('Adressen', 'Allgemein', 'Kommunikation', 'field', 'EMail'),
  ('Adressen', 'Details', 'Geschäft', 'field', 'UStID'), ('Adressen', 'Details', 'Geschäft', 'field', 'Umsatz'),
  ('Adressen', 'Details', 'Privat', 'field', 'Geburtstag'), ('Adressen', 'Notizen', 'Notiz', 'field', 'Notiz'),
  ('Kontakte', 'Allgemein', 'Kontakt', 'field', 'Datum'), ('Kontakte', 'Allgemein', 'Kontakt', 'field', 'Betreff'),
  ('Kontakte', 'Allgemein', 'Kontakt', 'field', 'Text');
