/*
 * Starts the console host on a data folder written just for it and drives the app through the
 * host's text commands. Start writes the server data, which holds two users, three stations and
 * one extra report, and each station's databases as SQL INSERTs. It points DORVIVEX_DATA at that
 * folder, sets the culture and period, then starts the phone. Do and Shows then send commands and
 * check the resulting text screen. The folder, culture and environment are process-wide, so every
 * test calls Start before Do, and the assembly attribute keeps the tests from running side by
 * side.
 */
using System;
using System.Globalization;
using System.IO;
using Android.Host;
using DorviVex.Mobile;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app in the console host on a data folder of its own and drives it with the host's
/// commands. Station T1 (database Magazin) holds today's documents; T2 is offline; T3 has only
/// the database Principal.
/// </summary>
public abstract class AppTest
{
    /// <summary>
    /// Builds a quoted SQL datetime literal for today: Today(13) gives today's date with 13:00:00
    /// in single quotes, ready for an INSERT.
    /// </summary>
    static string Today(int hours) => $"'{DateTime.Today.AddHours(hours):yyyy-MM-dd HH:mm:ss}'";

    protected static readonly string StartOfYear = $"'{DateTime.Today.Year}-01-01 00:00:00'";

    /// <summary>
    /// Receipts B1 to B3 make today's 58.50: B1 is 5 × 2.50 + 1 × 6 = 18.50 (Numerar), B2 is 2 × 11
    /// = 22 (Card) and B3 is 3 × 6 = 18 (Tichete); B0, dated at the start of the year, adds 100 ×
    /// 2.50 = 250 for wider periods.
    /// </summary>
    static readonly string Magazin = $@"
INSERT INTO Produse VALUES (10, 'Paine', 'Panificatie', '111', 'buc', 2.5, 100, 20), (11, 'Lapte', 'Lactate', '222', 'l', 6, 5, 9),
  (12, 'Unt', 'Lactate', '333', 'buc', 11, 10, 3);
INSERT INTO Operatori VALUES (1, 'Dan'), (2, 'Eva');
INSERT INTO Documente VALUES (1, 'BF', 'B1', {Today(9)}, 'C1', NULL, 1, NULL, 'Numerar'), (2, 'BF', 'B2', {Today(10)}, 'C2', NULL, 2, NULL, 'Card'),
  (3, 'BF', 'B3', {Today(11)}, 'C1', NULL, 2, NULL, 'Tichete'), (4, 'BA', 'A1', {Today(11)}, 'C1', NULL, 1, NULL, NULL),
  (5, 'FA', 'F1', {Today(12)}, NULL, NULL, 1, 'Beta SRL', NULL), (6, 'MD', 'M1', {Today(12)}, NULL, 4, 2, NULL, NULL),
  (7, 'BF', 'B0', {StartOfYear}, 'C1', NULL, 1, NULL, 'Numerar');
INSERT INTO LiniiDocument VALUES (1, 10, 5, 2.5), (1, 11, 1, 6), (2, 12, 2, 11), (3, 11, 3, 6), (4, 10, 1, 2.5), (5, 12, 10, 10),
  (6, 11, 2, 6), (7, 10, 100, 2.5);
INSERT INTO Incasari VALUES ('I1', {Today(13)}, 70, 'Beta SRL', 'Card'), ('I2', {Today(13)}, 30, 'Ion', 'Numerar');
INSERT INTO Plati VALUES ('P1', {Today(14)}, 40, 'Furnizor', 'Numerar'), ('P2', {Today(14)}, 15.25, 'Gaz', 'Ordin de plata');
INSERT INTO Anulari VALUES (10, 1, 2.5, 1, {Today(9)}), (12, 2, 22, 2, {Today(10)});";

    /// <summary>
    /// Starts the app; signedIn saves the pair ana/parola1 with station T1 and database Magazin first.
    /// </summary>
    protected static string Start(bool signedIn = true)
    {
        // Setting the invariant culture on this thread and for new ones makes the app and the
        // expectations agree on a dot for decimals and on the default date text.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A new folder each start keeps one test's settings and deleted files from reaching the
        // next.
        string folder = Path.Combine(Path.GetTempPath(), "dorvivex-" + Guid.NewGuid());
        Directory.CreateDirectory(Path.Combine(folder, "T1"));
        Directory.CreateDirectory(Path.Combine(folder, "T3"));
        File.WriteAllText(Path.Combine(folder, "cloud.sql"), "INSERT INTO Users VALUES ('ana', 'parola1'), ('mobilerTest', 'demo2');"
            + "INSERT INTO Stations VALUES ('T1', 'Test Shop', 1), ('T2', 'Closed Shop', 0), ('T3', 'Second Shop', 1);"
            + "INSERT INTO Functions VALUES ('ListaProduse', 'Lista Produse');");
        File.WriteAllText(Path.Combine(folder, "T1", "Magazin.sql"), Magazin);
        File.WriteAllText(Path.Combine(folder, "T1", "Vechi.sql"), $"INSERT INTO Documente VALUES (1, 'FA', 'V1', {Today(8)}, NULL, NULL, 1, 'Vechi SRL', NULL);"
            + "INSERT INTO LiniiDocument VALUES (1, 1, 1, 7);");
        // An empty file gives T3 a database with the tables but no rows, so its figures are all
        // zero.
        File.WriteAllText(Path.Combine(folder, "T3", "Principal.sql"), "");
        if (signedIn)
            File.WriteAllLines(Path.Combine(folder, "settings.txt"), new[] { "User=ana", "Password=parola1", "Station=T1", "StationDescr=Test Shop", "Database=Magazin" });
        // The stubs read this variable on every access, so the new folder takes effect at once.
        Environment.SetEnvironmentVariable("DORVIVEX_DATA", folder);
        // Sets the period to the whole of today, from its start to its end, which the dashboard
        // expectations rely on.
        App.SetPeriod(Utils.StartOfDay(DateTime.Now), Utils.EndOfDay(DateTime.Now));
        return Phone.Start();
    }

    /// <summary>
    /// Runs the commands one after the other and returns what the last one showed.
    /// </summary>
    protected static string Do(params string[] commands)
    {
        // With no commands the result is an empty string.
        string screen = "";
        foreach (string command in commands)
            screen = Phone.Do(command);
        return screen;
    }

    /// <summary>
    /// Each expected text must be followed by a newline in the screen, so it has to end a line:
    /// "lblNumerar: 18.50" fails on a line ending in 18.500.
    /// </summary>
    protected static void Shows(string screen, params string[] lines)
    {
        foreach (string line in lines)
            Assert.Contains(line + Environment.NewLine, screen);
    }
}
