-- Sample second database of station S1: products only.
INSERT INTO Produse VALUES (1, 'Cafea espresso', 'Bauturi', '5940000000011', 'buc', 7, 20, 0);
