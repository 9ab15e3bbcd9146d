SELECT ID, NrDoc, DataDoc, CasaDeMarcat, TotalDocument FROM DocumenteTotal WHERE Tip = 'BA' AND DataDoc BETWEEN @start AND @end ORDER BY DataDoc
