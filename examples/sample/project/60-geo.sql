-- Geo data: the address block's coordinate fields (degrees; NULL while a record is not geocoded), the
-- sample records' coordinates and a small table of postcodes with coordinates, which the client
-- stand-in takes in place of a geocoding service.
ALTER TABLE Adressen ADD COLUMN Breitengrad REAL;
ALTER TABLE Adressen ADD COLUMN Laengengrad REAL;
UPDATE Adressen SET Breitengrad = 48.1374, Laengengrad = 11.5755 WHERE ID = 'A1';
UPDATE Adressen SET Breitengrad = 52.5323, Laengengrad = 13.3846 WHERE ID = 'A2';

ALTER TABLE sys_addressinfos ADD COLUMN latitude TEXT;
ALTER TABLE sys_addressinfos ADD COLUMN longitude TEXT;
UPDATE sys_addressinfos SET latitude = 'Breitengrad', longitude = 'Laengengrad' WHERE view = 'Adressen';

CREATE TABLE sys_postcodes (zip TEXT NOT NULL, city TEXT NOT NULL, latitude REAL NOT NULL, longitude REAL NOT NULL);
INSERT INTO sys_postcodes VALUES ('80331', 'München', 48.1374, 11.5755), ('81667', 'München', 48.1322, 11.5967),
  ('86150', 'Augsburg', 48.3668, 10.8986), ('10115', 'Berlin', 52.5323, 13.3846), ('20095', 'Hamburg', 53.5507, 10.0007),
  ('1010', 'Wien', 48.2092, 16.3728);
