SELECT NumeClient, NrDoc, DataDoc, TotalDocument FROM DocumenteTotal WHERE Tip = 'FA' AND DataDoc BETWEEN @start AND @end ORDER BY DataDoc
