-- Users, groups and rights of the sample project, and the company that runs it.
INSERT INTO sys_project VALUES ('Administrator', 'admin');

CREATE TABLE sys_userdata (name TEXT PRIMARY KEY REFERENCES sys_users (name), ID TEXT, FirstName TEXT, LastName TEXT,
  ShortName TEXT, Title TEXT, Position TEXT, Department TEXT, Phone TEXT, Phone2 TEXT, Mobile TEXT, Mobile2 TEXT, Fax TEXT,
  Email2 TEXT, Picture TEXT, Signature TEXT, UserDefined1 TEXT, UserDefined2 TEXT, IsLightUser INTEGER NOT NULL DEFAULT 0);
INSERT INTO sys_userdata VALUES
  ('admin', '{0A6B1C3D-5E7F-4A21-9B3C-1D2E3F405162}', 'Anna', 'Admin', 'AA', 'Dr.', 'Leitung IT', 'Verwaltung',
   '+49 89 1234-10', NULL, '+49 171 1000010', NULL, '+49 89 1234-99', NULL, NULL, 'Viele Grüße, Anna Admin', 'Raum 101', NULL, 0),
  ('bernd', '{7C2D4E6F-8A9B-4C0D-8E1F-2A3B4C5D6E7F}', 'Bernd', 'Berater', 'BB', NULL, 'Berater', 'Vertrieb',
   '+49 89 1234-20', '+49 89 1234-21', '+49 171 1000020', NULL, NULL, 'b.berater@example.net', NULL, 'Gruß, Bernd', NULL, 'Außendienst', 1);

CREATE TABLE sys_groups (name TEXT PRIMARY KEY);
INSERT INTO sys_groups VALUES ('Administratoren'), ('Vertrieb'), ('Verwaltung');

CREATE TABLE sys_group_members (grp TEXT NOT NULL REFERENCES sys_groups (name), user TEXT NOT NULL REFERENCES sys_users (name));
INSERT INTO sys_group_members VALUES ('Administratoren', 'admin'), ('Verwaltung', 'admin'), ('Vertrieb', 'bernd');

-- A right granted to a user or a group (principal). kind: admin, general and project (number), view (number and view),
-- fieldread and fieldwrite (view and field), recordset-view, recordset-edit and recordset-delete (view).
CREATE TABLE sys_rights (principal TEXT NOT NULL, kind TEXT NOT NULL, number INTEGER NOT NULL DEFAULT 0,
  view TEXT NOT NULL DEFAULT '' COLLATE NOCASE, field TEXT NOT NULL DEFAULT '' COLLATE NOCASE);
INSERT INTO sys_rights (principal, kind, number, view, field) VALUES
  ('Administratoren', 'admin', 0, '', ''), ('Administratoren', 'general', 1, '', ''), ('Administratoren', 'project', 1, '', ''),
  ('Vertrieb', 'general', 2, '', ''), ('Vertrieb', 'view', 1, 'Adressen', ''), ('Vertrieb', 'view', 2, 'Adressen', ''),
  ('Vertrieb', 'fieldread', 0, 'Adressen', 'Umsatz'), ('Vertrieb', 'recordset-view', 0, 'Adressen', ''),
  ('bernd', 'project', 3, '', ''), ('bernd', 'fieldwrite', 0, 'Adressen', 'Telefon'), ('bernd', 'recordset-edit', 0, 'Adressen', '');

CREATE TABLE sys_company (Name TEXT, Street TEXT, ZIP TEXT, City TEXT, Country TEXT, Phone TEXT, EMail TEXT);
INSERT INTO sys_company VALUES ('Beispiel Handels GmbH', 'Hauptstraße 12', '80331', 'München', 'Deutschland',
  '+49 89 1234-0', 'info@beispiel-handel.example');

CREATE TABLE sys_company_userdefined (key TEXT PRIMARY KEY, value TEXT, type INTEGER NOT NULL DEFAULT 0);
INSERT INTO sys_company_userdefined VALUES ('USt-IdNr', 'DE123456789', 0), ('Gründungsjahr', '1998', 1),
  ('Handelsregister', 'HRB 123456, Amtsgericht München', 0);
