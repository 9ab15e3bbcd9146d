SELECT Categorie, TOTAL(Total) AS Total FROM LiniiVandute WHERE DataDoc BETWEEN @start AND @end GROUP BY Categorie ORDER BY 2 DESC
