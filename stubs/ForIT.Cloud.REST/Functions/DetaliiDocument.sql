SELECT p.Denumire AS DenumireProdus, l.Cant, l.PretAmanuntRedus, CAST(l.Cant * l.PretAmanuntRedus AS REAL) AS TotalAmanuntRedus
FROM LiniiDocument l JOIN Produse p USING (IDProdus) WHERE l.IDDocument = @IDDocument
