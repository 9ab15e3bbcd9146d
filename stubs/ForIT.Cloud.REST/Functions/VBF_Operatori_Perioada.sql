SELECT o.NumeOperator, TOTAL(v.Total) AS Total FROM LiniiVandute v JOIN Operatori o USING (IDOperator)
WHERE v.DataDoc BETWEEN @start AND @end GROUP BY o.IDOperator ORDER BY 2 DESC
