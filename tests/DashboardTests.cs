/*
 * Checks the main screen against the T1/Magazin data: the day's totals, the period picker, the web
 * page button, and how the drawer and report screens lead back to it.
 */
using System;
using Xunit;

public class DashboardTests : AppTest
{
    [Fact]
    public void J1_ShowsTheFiguresOfTheDayAndTheStation()
    {
        // Bonuri 58.50 = 18.50 + 22 + 18; Facturi 100 = 10 × 10 on F1; Incasari 70 + 30; Plati 40
        // + 15.25 = 55.25; the open table is 2 × 6 = 12 and the waiting receipt is 1 × 2.50.
        string screen = Start();
        Shows(screen, $"lblDateInfo: {DateTime.Today:dd.MM.yyyy} - {DateTime.Today:dd.MM.yyyy}",
            "lblVanzariBonuri: 58.50", "lblNumerar: 18.50", "lblTichete: 18.00", "lblCard: 22.00",
            "lblVanzariFacturi: 100.00", "lblValoareIncasari: 100.00", "lblIncasariNumerar: 30.00", "lblIncasariAlta: 70.00",
            "lblValoarePlati: 55.25", "lblPlatiNumerar: 40.00", "lblPlatiAlta: 15.25",
            "lblMeseDeschiseValoare: 12.00", "lblVanzariAsteptare: 2.50", "lblFooter: T1(Test Shop)/Magazin");
        Shows(Do("menu home"), "btnMenuCurrentUser: ana");
    }

    [Fact]
    public void J19_APickedPeriodChangesTheFigures()
    {
        Start();
        Shows(Do("menu home", "tap Perioada"), "Azi (checked)");
        string screen = Do("tap Anul curent", "tap Continua");
        // The current year adds B0's 100 × 2.50 = 250 to today's 58.50, giving 308.50.
        Shows(screen, $"lblDateInfo: 01.01.{DateTime.Today.Year} - 31.12.{DateTime.Today.Year}", "lblVanzariBonuri: 308.50");
    }

    [Fact]
    public void J20_TheWebPageOpensInTheBrowser()
    {
        Start();
        Assert.Contains("the browser opens https://www.vendor.example/mobiler", Do("menu home", "tap Pagina web"));
    }

    [Fact]
    public void J21_HomeTogglesTheDrawerAndReportsClose()
    {
        // The drawer starts closed, and each "menu home" opens or closes it.
        Assert.DoesNotContain("btnMenuAccount", Start());
        Assert.Contains("btnMenuAccount: Cont", Do("menu home"));
        Assert.DoesNotContain("btnMenuAccount", Do("menu home"));

        // Inapoi, Inchide and the back key each lead back to the main screen.
        Assert.Contains("== MainActivity", Do("tap Facturi", "menu Inapoi"));
        Assert.Contains("== MainActivity", Do("menu Top 10 Produse", "menu Inchide"));
        Assert.Contains("== MainActivity", Do("tap Plati", "back"));
    }
}
