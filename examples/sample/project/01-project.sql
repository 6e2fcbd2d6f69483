-- The sample project: the client's own tables and their rows.
CREATE TABLE sys_project (key TEXT PRIMARY KEY, value TEXT);
INSERT INTO sys_project VALUES ('ID', '{6F1C2A4E-0B7D-4C58-9E21-3A5D7B9C0E11}'), ('Name', 'Beispiel'),
  ('Title', 'Beispielprojekt'), ('Description', 'Ein kleines Projekt für die Beispiele und Tests');

CREATE TABLE sys_users (name TEXT PRIMARY KEY, password TEXT NOT NULL, fullname TEXT, email TEXT);
INSERT INTO sys_users VALUES ('admin', 'geheim', 'Anna Admin', 'anna@example.org'),
  ('bernd', 'bernd1', 'Bernd Berater', 'bernd@example.org');
