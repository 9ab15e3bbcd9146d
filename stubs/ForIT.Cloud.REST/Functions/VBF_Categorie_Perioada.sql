SELECT Denumire AS DenumireProdus, TOTAL(Cant) AS Cant, PretAmanuntRedus, TOTAL(Total) AS Total FROM LiniiVandute
WHERE Categorie = @categorie AND DataDoc BETWEEN @start AND @end GROUP BY IDProdus, PretAmanuntRedus ORDER BY 4 DESC
