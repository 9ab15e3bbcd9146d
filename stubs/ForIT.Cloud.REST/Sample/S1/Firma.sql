-- Sample station database; its documents are dated today, so that a first start shows figures.
INSERT INTO Produse VALUES (1, 'Cafea espresso', 'Bauturi', '5940000000011', 'buc', 8, 20, 35),
  (2, 'Apa plata 0.5l', 'Bauturi', '5940000000028', 'buc', 5, 50, 12),
  (3, 'Pizza Margherita', 'Mancare', '5940000000035', 'buc', 32, 5, 8),
  (4, 'Ciorba de burta', 'Mancare', '5940000000042', 'buc', 18.5, 10, 4);
INSERT INTO Operatori VALUES (1, 'Ana Pop'), (2, 'Ion Ionescu');
INSERT INTO Documente VALUES (1, 'BF', '101', datetime('now', 'localtime', 'start of day', '+9 hours'), 'Casa 1', NULL, 1, NULL, 'Numerar'),
  (2, 'BF', '102', datetime('now', 'localtime', 'start of day', '+10 hours'), 'Casa 1', NULL, 2, NULL, 'Card'),
  (3, 'BF', '103', datetime('now', 'localtime', 'start of day', '+11 hours'), 'Casa 2', NULL, 1, NULL, 'Tichete'),
  (4, 'BA', '104', datetime('now', 'localtime', 'start of day', '+11 hours'), 'Casa 2', NULL, 2, NULL, NULL),
  (5, 'FA', 'F0001', datetime('now', 'localtime', 'start of day', '+12 hours'), NULL, NULL, 1, 'SC Alfa SRL', NULL),
  (6, 'MD', 'N7', datetime('now', 'localtime', 'start of day', '+12 hours'), NULL, 7, 2, NULL, NULL);
INSERT INTO LiniiDocument VALUES (1, 1, 2, 8), (1, 3, 1, 32), (2, 4, 2, 18.5), (2, 2, 1, 5), (3, 1, 1, 8),
  (4, 2, 3, 5), (5, 3, 10, 30), (6, 1, 2, 8), (6, 4, 1, 18.5);
INSERT INTO Incasari VALUES ('I1', datetime('now', 'localtime', 'start of day', '+13 hours'), 500, 'SC Alfa SRL', 'Ordin de plata'),
  ('I2', datetime('now', 'localtime', 'start of day', '+13 hours'), 120, 'Maria Dan', 'Numerar');
INSERT INTO Plati VALUES ('P1', datetime('now', 'localtime', 'start of day', '+14 hours'), 300, 'SC Furnizor SRL', 'Ordin de plata'),
  ('P2', datetime('now', 'localtime', 'start of day', '+14 hours'), 45.5, 'Ion Ionescu', 'Numerar');
INSERT INTO Anulari VALUES (2, 1, 5, 1, datetime('now', 'localtime', 'start of day', '+9 hours')),
  (3, 1, 32, 2, datetime('now', 'localtime', 'start of day', '+10 hours'));
