-- The email tool's recipient lists and mailings (kind 'Empfängerliste' or 'Mailing'), their properties
-- (Name, Description, Folder, …), the recipient lists of each mailing and the recipients of each list.
CREATE TABLE sys_email_objects (id TEXT PRIMARY KEY, kind TEXT NOT NULL);
CREATE TABLE sys_email_properties (owner TEXT NOT NULL, name TEXT NOT NULL COLLATE NOCASE, value, PRIMARY KEY (owner, name));
CREATE TABLE sys_email_mailinglists (mailing TEXT NOT NULL, list TEXT NOT NULL, PRIMARY KEY (mailing, list));
CREATE TABLE sys_email_recipients (list TEXT NOT NULL, email TEXT NOT NULL COLLATE NOCASE, view TEXT, record TEXT,
  attributes TEXT, subscribed INTEGER NOT NULL DEFAULT 1, PRIMARY KEY (list, email));
