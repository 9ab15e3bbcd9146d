SELECT d.ID AS IDNotaComandaPlata, d.MasaNr, o.NumeOperator AS NumeUtilizator, d.TotalDocument
FROM DocumenteTotal d LEFT JOIN Operatori o USING (IDOperator) WHERE d.Tip = 'MD' ORDER BY d.MasaNr
