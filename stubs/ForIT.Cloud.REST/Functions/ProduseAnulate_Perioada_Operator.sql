SELECT p.Denumire AS DenumireProdus, a.Cant, a.Total, a.DataAnularii FROM Anulari a JOIN Produse p USING (IDProdus)
WHERE a.IDOperator = @idoperator AND a.DataAnularii BETWEEN @start AND @end ORDER BY a.DataAnularii
