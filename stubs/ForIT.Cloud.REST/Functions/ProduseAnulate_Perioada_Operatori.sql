SELECT o.IDOperator, o.NumeOperator, TOTAL(a.Total) AS Total FROM Anulari a JOIN Operatori o USING (IDOperator)
WHERE a.DataAnularii BETWEEN @start AND @end GROUP BY o.IDOperator ORDER BY 3 DESC
