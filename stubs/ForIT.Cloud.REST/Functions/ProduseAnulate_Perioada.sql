SELECT p.Denumire AS DenumireProdus, a.Cant, a.Total, o.NumeOperator, a.DataAnularii FROM Anulari a JOIN Produse p USING (IDProdus)
JOIN Operatori o USING (IDOperator) WHERE a.DataAnularii BETWEEN @start AND @end ORDER BY a.DataAnularii
