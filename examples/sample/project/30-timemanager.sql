-- The time manager's to-dos (Kind 'ToDo') and appointments (Kind 'Appointment'). Attendees, Categories and Links
-- hold one entry a line (a link as its string: project, view family, view, key field, key, text, tab-separated);
-- RecurrenceType … NoEndDate are the item's recurrence pattern.
CREATE TABLE tm_items (UniqueID TEXT PRIMARY KEY, Kind TEXT NOT NULL, User TEXT, Subject TEXT, Body TEXT, BodyPlain TEXT,
  Contact TEXT, Start DATETIME, "End" DATETIME, Importance INTEGER, PercentComplete INTEGER, Private INTEGER, Reminder INTEGER,
  ReminderMinutesBeforeStart INTEGER, ActionType INTEGER, ActionID TEXT, ActionData TEXT, ExtUserData1 TEXT, ExtUserData2 TEXT,
  HostDatabase TEXT, HostID TEXT, HostRecordID TEXT, CreationDate DATETIME, CreationUser TEXT, ChangeDate DATETIME,
  ChangeUser TEXT, TimeStamp TEXT, Attendees TEXT, Categories TEXT, Links TEXT,
  RecurrenceType INTEGER, Interval INTEGER, DayOfWeekMask INTEGER, DayOfMonth INTEGER, MonthOfYear INTEGER, Instance INTEGER,
  Duration INTEGER, StartTime DATETIME, EndTime DATETIME, PatternStartDate DATETIME, PatternEndDate DATETIME, NoEndDate INTEGER);

INSERT INTO tm_items (UniqueID, Kind, User, Subject, BodyPlain, Start, "End", Importance, PercentComplete, HostDatabase,
  HostRecordID, Categories, CreationDate, CreationUser, ChangeDate, ChangeUser, TimeStamp) VALUES
  ('{3B1E5A20-6C4D-4E8F-9A0B-1C2D3E4F5061}', 'ToDo', 'admin', 'Angebot nachfassen', 'Beim Kunden nach dem Angebot fragen.',
   '2026-12-21 09:00:00', '2026-12-21 10:00:00', 2, 0, 'Adressen', '1', 'Vertrieb', '2026-12-01 08:00:00', 'admin',
   '2026-12-01 08:00:00', 'admin', '20261201080000000'),
  ('{3B1E5A20-6C4D-4E8F-9A0B-1C2D3E4F5062}', 'ToDo', 'admin', 'Jahresabschluss vorbereiten', NULL,
   '2026-12-28 08:00:00', '2026-12-30 17:00:00', 1, 40, NULL, NULL, 'Verwaltung', '2026-12-02 08:00:00', 'admin',
   '2026-12-02 08:00:00', 'admin', '20261202080000000'),
  ('{3B1E5A20-6C4D-4E8F-9A0B-1C2D3E4F5063}', 'ToDo', 'bernd', 'Messestand buchen', NULL,
   '2026-12-22 11:00:00', '2026-12-22 12:00:00', 1, 0, NULL, NULL, NULL, '2026-12-03 08:00:00', 'bernd',
   '2026-12-03 08:00:00', 'bernd', '20261203080000000'),
  ('{5D7F9B31-2E4A-4C6B-8D0E-3F5A7B9C1D21}', 'Appointment', 'admin', 'Besprechung mit der Müller GmbH', 'Agenda: Rahmenvertrag',
   '2026-12-21 14:00:00', '2026-12-21 15:30:00', 1, NULL, 'Adressen', '1', 'Vertrieb', '2026-12-04 08:00:00', 'admin',
   '2026-12-04 08:00:00', 'admin', '20261204080000000');
