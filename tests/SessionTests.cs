/*
 * Checks signing in, choosing a station and a database, and that the choices survive a restart.
 */
using Android.Host;
using Xunit;

public class SessionTests : AppTest
{
    [Fact]
    public void J16_SignInGoesThroughStationAndDatabase()
    {
        // With no settings file nobody is signed in, so the dashboard label ends its line with no
        // value.
        string screen = Start(signedIn: false);
        Shows(screen, "lblVanzariBonuri");
        Do("menu home", "tap Cont", "type txtUser mobilerTest");
        // An empty password gives the first message, and a wrong one gives the second.
        Shows(Do("tap Autentificare"), "err_message: Introduceti utilizatorul si parola!");
        Shows(Do("type txtPassword gresit", "tap Autentificare"), "err_message: Utilizator sau parola gresita!");
        // The first station in the list is preselected, and the title shows a different name for
        // this user.
        Shows(Do("type txtPassword demo2", "tap Autentificare"), "== SelectStationActivity: Contoso - Forms MobileR", "Test Shop (checked)");
        Shows(Do("tap Continua"), "== SelectDatabaseActivity: Contoso - Forms MobileR", "Magazin", "Vechi");
        // No database is preselected after choosing a station, so Continua is refused.
        Shows(Do("tap Continua"), "err_message: Selectati o baza de date!");
        Shows(Do("tap Magazin", "tap Continua", "menu home"), "lblVanzariBonuri: 58.50", "lblFooter: T1(Test Shop)/Magazin", "btnMenuCurrentUser: DEMO: mobilerTest");
        // A restart signs in with the saved pair and keeps the station and database.
        Shows(Phone.Start(), "lblVanzariBonuri: 58.50", "lblFooter: T1(Test Shop)/Magazin", "Lista Produse");
    }

    [Fact]
    public void J17_OfflineStationCannotBePickedAndAMissingDatabaseIsReplaced()
    {
        Start();
        string screen = Do("menu home", "tap Statie");
        // T2 is marked offline and shown as disabled.
        Shows(screen, "Test Shop (checked)", "Closed Shop(offline) (disabled)", "Second Shop");
        Assert.Contains("Closed Shop(offline) takes no tap", Do("tap Closed Shop(offline)"));
        // T3 has no Magazin, so its only database, Principal, is taken; being empty, it shows
        // zeros.
        Shows(Do("tap Second Shop", "tap Continua"), "== MainActivity: SyvaBex - Forms MobileR", "lblFooter: T3(Second Shop)/Principal", "lblVanzariBonuri: 0.00");
    }

    [Fact]
    public void J18_AnotherDatabaseOfTheStation()
    {
        Start();
        Shows(Do("menu home", "tap Baza de date"), "Magazin (checked)", "Vechi");
        // Vechi holds a single invoice line of 1 × 7 and no receipts.
        Shows(Do("tap Vechi", "tap Continua"), "lblFooter: T1(Test Shop)/Vechi", "lblVanzariFacturi: 7.00", "lblVanzariBonuri: 0.00");
    }
}
