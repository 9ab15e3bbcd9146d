/*
 * Unit tests of the static helpers, run without starting the app. They cover Romanian tax codes
 * and personal numbers, company name forms, IBAN, e-mail and phone checks, rounding, percentages,
 * and month and week limits.
 */
using System;
using DorviVex.Mobile;
using Xunit;

public class HelperTests
{
    [Fact]
    public void CifCnpAndCompanyNames()
    {
        // Under the standard CIF key, 1234567 gets control digit 4: the weighted sum is 95, times
        // 10 is 950, and 950 modulo 11 is 4; the RO prefix may be left out.
        Assert.True(CIF_RO.Check("RO12345674"));
        Assert.True(CIF_RO.Check("12345674"));
        // The last digit 5 does not match the control digit 4.
        Assert.False(CIF_RO.Check("ro12345675"));
        Assert.False(CIF_RO.Check("RO1234567A"));

        // Under the CNP key the first twelve digits weigh to 196, and 196 modulo 11 is 9, the last
        // digit.
        Assert.Equal("1850314401239", CIF_RO.GenerateCNP('1', 1985, 3, 14, 40, 123));
        Assert.True(CIF_RO.CheckCNP("1850314401239"));
        Assert.False(CIF_RO.CheckCNP("1850314401238"));
        // A remainder of 10 gives the control digit 1.
        Assert.Equal("1850314400191", CIF_RO.GenerateCNP('1', 1985, 3, 14, 40, 19));
        Assert.True(CIF_RO.CheckCNP("1850314400191"));
        // The control digit fits, but 31 February does not exist.
        Assert.False(CIF_RO.CheckCNP("1850231400017"));

        // A loose "sc" prefix is rewritten as S.C., or S.C. is added when there is none; the rest
        // keeps its case.
        Assert.Equal("S.C. Alfa srl", CIF_RO.RO_AdjustCompanyName("sc Alfa srl"));
        Assert.Equal("S.C. Beta", CIF_RO.RO_AdjustCompanyName("Beta"));
        Assert.Equal("Gama", CIF_RO.RO_AdjustCompanyNameRemoveSC("SC. Gama"));
        // From "S.C. Alfa-2 SRL" only the word Alfa is kept.
        Assert.Equal("Alfa", CIF_RO.AdjustNameForAccountName("S.C. Alfa-2 SRL"));
    }

    [Fact]
    public void Iban()
    {
        Assert.True(IBAN.Check("RO49 AAAA 1B31 0075 9384 0000"));
        Assert.False(IBAN.Check("RO49 AAAA 1B31 0075 9384 0001"));
        Assert.False(IBAN.Check("RO49-AAAA"));
        // Full-width digits, as a phone keyboard may give, are not digits of an IBAN.
        Assert.False(IBAN.Check("RO49 AAAA 1B31 0075 9384 000\uFF10"));
        // The bank code, characters 5 to 8, begins the BIC.
        Assert.True(IBAN.CheckEx("RO49 AAAA 1B31 0075 9384 0000", "aaaaro2x"));
        Assert.False(IBAN.CheckEx("RO49 AAAA 1B31 0075 9384 0000", "BBBBRO2X"));
        // The whole number stays below 97: its remainder is 1.
        Assert.True(IBAN.Check("00010000"));
        // Format upper-cases the text and splits it into groups of four.
        Assert.Equal("RO49 AAAA 1B31 0075 9384 0000", IBAN.Format("ro49aaaa1b31007593840000"));
    }

    [Fact]
    public void EmailAndPhone()
    {
        // Spaces around the address are accepted.
        Assert.True(Other.CheckEmail(" ana.pop@firma.ro "));
        Assert.False(Other.CheckEmail("ana@firma"));
        // A last part of ten letters is rejected.
        Assert.False(Other.CheckEmail("ana@firma.informatii"));
        Assert.True(Other.CheckPhoneNumber("+40 (721) 123-456"));
        Assert.False(Other.CheckPhoneNumber("0721a"));
        // Null gives false, not an exception.
        Assert.False(Other.CheckPhoneNumber(null));
    }

    [Fact]
    public void RoundingAndPercents()
    {
        // By default a half goes to the even digit, so 2.5 becomes 2; the Excel mode rounds halves
        // away from zero, giving 3.
        Assert.Equal(2m, MathFunctions.Round(2.5m, 0));
        MathFunctions.UseExcelRound = true;
        // The switch is static, so finally sets it back even when the assertion fails, for the
        // tests that follow.
        try
        {
            Assert.Equal(3m, MathFunctions.Round(2.5m, 0));
        }
        finally
        {
            MathFunctions.UseExcelRound = false;
        }
        // The second value is taken as a percent of the first: 50 of 200 is 25. On a zero base
        // CalcPercentOf returns -666, while CalcPercentOf0R returns 0.
        Assert.Equal(25m, MathFunctions.CalcPercentOf(200, 50));
        Assert.Equal(-666m, MathFunctions.CalcPercentOf(0, 50));
        Assert.Equal(0m, MathFunctions.CalcPercentOf0R(0, 50));
    }

    [Fact]
    public void DateRanges()
    {
        // A leap year gives February 29 days, and the end is the last second of the month.
        Utils.GetMonthLimits(2024, 2, out DateTime start, out DateTime end);
        Assert.Equal(new DateTime(2024, 2, 1), start);
        Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), end);

        // A Wednesday and the Sunday of the same week both give Monday 00:00 to Sunday 23:59:59,
        // so weeks start on Monday.
        var week = new[] { new DateTime(2024, 3, 4), new DateTime(2024, 3, 10, 23, 59, 59) };
        Assert.Equal(week, Utils.WeekRange(new DateTime(2024, 3, 6, 15, 0, 0)));
        Assert.Equal(week, Utils.WeekRange(new DateTime(2024, 3, 10, 15, 0, 0)));
        // For a Sunday, the previous week starts seven days before its own week's Monday.
        Assert.Equal(new DateTime(2024, 2, 26), Utils.StartOfPrevWeek(new DateTime(2024, 3, 10)));
        Assert.Equal(new DateTime(2024, 3, 3, 23, 59, 59), Utils.EndOfPrevWeek(new DateTime(2024, 3, 6)));
    }
}
