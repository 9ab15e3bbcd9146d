SELECT IDProdus, Denumire, TOTAL(Cant) AS Cant, TOTAL(Total) AS Total FROM LiniiVandute WHERE DataDoc BETWEEN @start AND @end GROUP BY IDProdus ORDER BY 4 DESC LIMIT 10
