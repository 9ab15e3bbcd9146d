SELECT NrDoc, DataDoc, TotalDocument, NumeClientPersoana, TipIncasare FROM Incasari WHERE DataDoc BETWEEN @start AND @end ORDER BY DataDoc
