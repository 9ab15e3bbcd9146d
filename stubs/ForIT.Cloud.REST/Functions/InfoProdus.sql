SELECT Denumire, CodBare, Categorie, UM, Pret, StocCurent, StocMin FROM Produse WHERE IDProdus = @idprodus
