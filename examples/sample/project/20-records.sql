-- Record sets and records: named filters, the fields that the searches match, favourites and history.
CREATE TABLE sys_filters (view TEXT NOT NULL, name TEXT NOT NULL, filter TEXT NOT NULL, PRIMARY KEY (view, name));
INSERT INTO sys_filters VALUES ('Adressen', 'Deutschland', 'Land=DE'), ('Adressen', 'Österreich', 'Land=AT');

CREATE TABLE sys_matchfields (view TEXT NOT NULL, kind TEXT NOT NULL, idx INTEGER NOT NULL, field TEXT NOT NULL, PRIMARY KEY (view, kind, idx));
INSERT INTO sys_matchfields VALUES ('Adressen', 'EMail', 1, 'EMail'), ('Adressen', 'Phone', 1, 'Telefon');

CREATE TABLE sys_favorites (user TEXT NOT NULL, view TEXT NOT NULL, recordkey TEXT NOT NULL, PRIMARY KEY (user, view, recordkey));
CREATE TABLE sys_history (user TEXT NOT NULL, view TEXT NOT NULL, recordkey TEXT NOT NULL, visited TEXT NOT NULL);
