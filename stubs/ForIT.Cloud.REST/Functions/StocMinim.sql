SELECT IDProdus, Denumire, StocMin, StocCurent FROM Produse WHERE StocCurent < StocMin ORDER BY Denumire
