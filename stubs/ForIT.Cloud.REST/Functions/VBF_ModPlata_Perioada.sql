SELECT ModPlata, TOTAL(TotalDocument) AS Total FROM DocumenteTotal WHERE Tip = 'BF' AND DataDoc BETWEEN @start AND @end GROUP BY ModPlata
