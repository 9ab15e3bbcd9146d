SELECT NrDoc, DataDoc, TotalDocument, NumeClientPersoana, TipPlata FROM Plati WHERE DataDoc BETWEEN @start AND @end ORDER BY DataDoc
