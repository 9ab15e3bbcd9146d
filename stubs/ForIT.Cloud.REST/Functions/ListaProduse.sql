SELECT IDProdus, Denumire, Categorie, Pret, StocCurent FROM Produse ORDER BY Denumire
