-- The tables of a station database, made before the database's own file (its INSERTs) is run.
-- Documente.Tip: BF bon fiscal, BA bon in asteptare, FA factura, MD masa deschisa (nota de plata).
CREATE TABLE Produse (IDProdus INTEGER PRIMARY KEY, Denumire TEXT, Categorie TEXT, CodBare TEXT, UM TEXT, Pret DECIMAL, StocMin DECIMAL, StocCurent DECIMAL);
CREATE TABLE Operatori (IDOperator INTEGER PRIMARY KEY, NumeOperator TEXT);
CREATE TABLE Documente (ID INTEGER PRIMARY KEY, Tip TEXT, NrDoc TEXT, DataDoc DATETIME, CasaDeMarcat TEXT, MasaNr INTEGER, IDOperator INTEGER, NumeClient TEXT, ModPlata TEXT);
CREATE TABLE LiniiDocument (IDDocument INTEGER, IDProdus INTEGER, Cant DECIMAL, PretAmanuntRedus DECIMAL);
CREATE TABLE Incasari (NrDoc TEXT, DataDoc DATETIME, TotalDocument DECIMAL, NumeClientPersoana TEXT, TipIncasare TEXT);
CREATE TABLE Plati (NrDoc TEXT, DataDoc DATETIME, TotalDocument DECIMAL, NumeClientPersoana TEXT, TipPlata TEXT);
CREATE TABLE Anulari (IDProdus INTEGER, Cant DECIMAL, Total DECIMAL, IDOperator INTEGER, DataAnularii DATETIME);
CREATE VIEW DocumenteTotal AS SELECT d.*, (SELECT TOTAL(Cant * PretAmanuntRedus) FROM LiniiDocument WHERE IDDocument = d.ID) AS TotalDocument FROM Documente d;
CREATE VIEW LiniiVandute AS SELECT l.*, CAST(l.Cant * l.PretAmanuntRedus AS REAL) AS Total, d.DataDoc, d.IDOperator, p.Denumire, p.Categorie
  FROM LiniiDocument l JOIN Documente d ON d.ID = l.IDDocument JOIN Produse p USING (IDProdus) WHERE d.Tip = 'BF';
