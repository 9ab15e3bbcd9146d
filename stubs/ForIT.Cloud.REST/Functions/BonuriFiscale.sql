SELECT ID, NrDoc, DataDoc, CasaDeMarcat, TotalDocument FROM DocumenteTotal WHERE Tip = 'BF' AND DataDoc BETWEEN @start AND @end ORDER BY DataDoc
