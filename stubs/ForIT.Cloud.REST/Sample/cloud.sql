-- Sample server data: who may sign in, the stations (S2 is offline) and the reports of "Alte Rapoarte".
INSERT INTO Users VALUES ('mobiler', 'demo');
INSERT INTO Stations VALUES ('S1', 'Magazin Central', 1), ('S2', 'Restaurant Gara', 0);
INSERT INTO Functions VALUES ('ListaProduse', 'Lista Produse');
