-- Properties (global ones for the user ''), the blacklist (* and ? as wildcards) and the register of
-- VAT IDs that the client's VAT ID check knows (dates as dd.MM.yyyy, no end date: still valid).
CREATE TABLE sys_properties (user TEXT NOT NULL COLLATE NOCASE, name TEXT NOT NULL COLLATE NOCASE, value TEXT, PRIMARY KEY (user, name));

CREATE TABLE sys_blacklist (pattern TEXT NOT NULL);
INSERT INTO sys_blacklist VALUES ('spam@example.com'), ('*@wegwerf.example'), ('+49 900*');

CREATE TABLE sys_vat_register (vat_id TEXT PRIMARY KEY, company TEXT, street TEXT, zip TEXT, city TEXT, valid_from TEXT, valid_to TEXT);
INSERT INTO sys_vat_register VALUES
  ('DE123456789', 'Muster Handel GmbH', 'Hauptstraße 1', '10115', 'Berlin', '01.03.2010', ''),
  ('ATU12345678', 'Beispiel Bau GmbH', 'Ringstraße 5', '1010', 'Wien', '15.06.2005', '31.12.2020'),
  ('FR12345678901', 'Exemple SARL', '3 Rue de la Paix', '75002', 'Paris', '01.01.2015', '');
