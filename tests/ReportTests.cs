/*
 * Opens each report on the T1/Magazin data and checks its grid rows, which the host writes as "|
 * cell | cell" lines. Where a row leads to a second level, it also checks the details or product
 * screen that opens. One test deletes the database file to see how a failed call is shown.
 */
using System;
using System.IO;
using Xunit;

public class ReportTests : AppTest
{
    [Fact]
    public void J2_BonuriFiscaleOpenADocumentsLines()
    {
        Start();
        // Only BF documents are listed here, and the dates use the default text of the invariant
        // culture set by Start.
        Shows(Do("tap Bonuri Fiscale"), "textView2: Bonuri Fiscale", $"| B1 | {DateTime.Today.AddHours(9)} | C1 | 18.50", $"| B3 | {DateTime.Today.AddHours(11)} | C1 | 18.00");
        // Each line's value is its quantity times its line price: 5 × 2.50 = 12.50.
        Shows(Do("tap B1"), "textView2: Detalii", "| Paine | 5.000 | 2.50 | 12.50", "| Lapte | 1.000 | 6.00 | 6.00");
    }

    [Fact]
    public void J3_BonuriInAsteptareOpenADocumentsLines()
    {
        Start();
        Shows(Do("tap Bonuri in Asteptare"), "textView2: Bonuri in Asteptare", $"| A1 | {DateTime.Today.AddHours(11)} | C1 | 2.50");
        Shows(Do("tap A1"), "| Paine | 1.000 | 2.50 | 2.50");
    }

    [Fact]
    public void J4_MeseDeschiseOpenATablesLines()
    {
        Start();
        // Table 4 holds the MD document of operator 2, worth 2 × 6 = 12.
        Shows(Do("tap Mese Deschise"), "| 4 | Eva | 12.00");
        Shows(Do("tap Eva"), "| Lapte | 2.000 | 6.00 | 12.00");
    }

    [Fact]
    public void J5_Facturi()
    {
        Start();
        // The total uses the line price 10, not the product price 11: 10 × 10 = 100.
        Shows(Do("tap Facturi"), $"| Beta SRL | F1 | {DateTime.Today:dd.MM.yyyy} | 100.00");
    }

    [Fact]
    public void J6_Incasari()
    {
        Start();
        Shows(Do("tap Incasari"), $"| I1 | {DateTime.Today:dd.MM.yyyy} 13:00 | 70.00 | Beta SRL | Card", $"| I2 | {DateTime.Today:dd.MM.yyyy} 13:00 | 30.00 | Ion | Numerar");
    }

    [Fact]
    public void J7_Plati()
    {
        Start();
        Shows(Do("tap Plati"), $"| P2 | {DateTime.Today:dd.MM.yyyy} 14:00 | 15.25 | Gaz | Ordin de plata");
    }

    [Fact]
    public void AReportWhoseCallFailsShowsNoGrid()
    {
        Start();
        // Without the file the cloud call fails and returns a table that is not valid, so no rows
        // are drawn and the progress bar is gone.
        File.Delete(Path.Combine(Environment.GetEnvironmentVariable("DORVIVEX_DATA"), "T1", "Magazin.sql"));
        string screen = Do("tap Facturi");
        Shows(screen, "textView2: Vanzari Facturi");
        Assert.DoesNotContain("| ", screen);
        Assert.DoesNotContain("progressBar1", screen);
    }

    [Fact]
    public void J8_CategoriesOpenTheirProducts()
    {
        Start();
        // Categories count only today's BF receipts: Lactate is 4 × 6 + 2 × 11 = 46, leaving out
        // the invoice, the open table and the waiting receipt.
        Shows(Do("tap Categorii"), "| Lactate | 46.00", "| Panificatie | 12.50");
        Shows(Do("tap Lactate"), "textView2: Detalii", "| Lapte | 4.000 | 6.00 | 24.00", "| Unt | 2.000 | 11.00 | 22.00");
    }

    [Fact]
    public void J9_OperatorsHaveNoSecondLevel()
    {
        Start();
        string screen = Do("tap Operatori");
        // Operator 2 sold B2 and B3, so 22 + 18 = 40.
        Shows(screen, "| Eva | 40.00", "| Dan | 18.50");
        Assert.DoesNotContain("textViewDetalii", screen);
        // Tapping a row leaves this screen unchanged.
        Assert.Equal(screen, Do("tap Eva"));
    }

    [Fact]
    public void J10_CanceledProductsByOperator()
    {
        Start();
        // The totals come from the cancellations table, which has one row per operator here.
        Shows(Do("menu Produse Anulate"), "| Eva | 22.00", "| Dan | 2.50");
        Shows(Do("tap Eva"), "textView2: Produse Anulate Operator", $"| Unt | 2.000 | 22.00 | {DateTime.Today:dd.MM.yyyy} 10:00");
    }

    [Fact]
    public void J11_CanceledProductsByDate()
    {
        Start();
        // The rows run by time of cancellation, 09:00 before 10:00.
        Shows(Do("menu Produse Anulate pe Data"), $"| Paine | 1.000 | 2.50 | Dan | {DateTime.Today:dd.MM.yyyy} 09:00", $"| Unt | 2.000 | 22.00 | Eva | {DateTime.Today:dd.MM.yyyy} 10:00");
    }

    [Fact]
    public void J12_Top10ByValueAndByQuantity()
    {
        Start();
        string byValue = Do("menu Top 10 Produse");
        // By value, Lapte's 24 leads, then Unt's 22 and Paine's 12.50.
        Assert.Matches(@"Lapte \| 4\.000 \| 24\.00\s+\| Unt \| 2\.000 \| 22\.00\s+\| Paine \| 5\.000 \| 12\.50", byValue);
        string byQuantity = Do("tap Cantitativ");
        // By quantity, Paine's 5 comes first, ahead of Lapte's 4.
        Assert.Matches(@"txtTitle: Top 10 Produse - Cantitativ\s+\| Produs \| Cant \| Total\s+\| Paine \| 5\.000 \| 12\.50\s+\| Lapte", byQuantity);
        Shows(Do("tap Unt"), "== ProductInfoActivity: Northwind - Forms MobileR", "Denumire: Unt", "CodBare: 333");
    }

    [Fact]
    public void J13_StocMinimRowOpensTheProduct()
    {
        Start();
        string screen = Do("menu Stoc Minim");
        // Only products below their minimum are shown, with the minimum first; Lapte's stock of 9
        // is above its minimum of 5.
        Shows(screen, "| Paine | 100.000 | 20.000", "| Unt | 10.000 | 3.000");
        Assert.DoesNotContain("Lapte", screen);
        Shows(Do("tap Paine"), "Denumire: Paine", "StocCurent: 20.00");
    }

    [Fact]
    public void J14_ProductInfoByBarcode()
    {
        Start();
        Shows(Do("menu Info Produs"), "txtTitle: Scanati codul de bare al produsului");
        // The host's scan command hands 222 to the open scan.
        Shows(Do("scan 222"), "Denumire: Lapte", "Categorie: Lactate", "Pret: 6.00");
        // An unknown code is named in the title instead.
        Shows(Do("menu Inchide", "menu Info Produs", "scan 999"), "txtTitle: Produs necunoscut: 999");
    }

    [Fact]
    public void J15_ExtraReportHidesIdColumnsAndOpensTheProduct()
    {
        Start();
        // The extra report comes from the Functions row in cloud.sql and its SQL file; the id
        // column is not shown.
        Shows(Do("menu Lista Produse"), "textView2: Lista Produse", "| Denumire | Categorie | Pret | StocCurent", "| Unt | Lactate | 11.00 | 3.00");
        Shows(Do("tap Unt"), "Denumire: Unt");
    }
}
