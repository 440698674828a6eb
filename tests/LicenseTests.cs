/*
 * Checks key validation and trial expiry directly against LicenseProvider, without any window,
 * using one fixed code for both.
 */
using System;
using LicenseProvider;
using Xunit;

public class LicenseTests
{
    const string Code = "testcode";

    [Fact]
    public void KeyCheckRefusesWrongKeysAndEmptyName()
    {
        Assert.False(LicenseProvider.LicenseProvider.IsValidLicenseKey("not a key", "Jane Doe", Code));
        Assert.False(LicenseProvider.LicenseProvider.IsValidLicenseKey("22222-33333-44444-55555-66666", "Jane Doe", Code));
        Assert.False(LicenseProvider.LicenseProvider.IsValidLicenseKey("22222-33333-44444-55555-66666", "", Code));
    }

    [Fact]
    public void FirstRunStartsFourteenDayTrial()
    {
        // No stored start means a first run, so the trial begins now with all 14 days left.
        Sandbox.SetTrialStart(Code, null);
        TrialPeriod.Init(Code);
        Assert.Equal(TrialPeriodState.Running, TrialPeriod.State);
        Assert.Equal(14, TrialPeriod.DaysLeft);
    }

    /// <summary>
    /// A start 15 days back is past the 14 days; a start 2 days ahead lies in the future, as when
    /// the clock has been set back. Both count as expired.
    /// </summary>
    [Theory]
    [InlineData(-15)]
    [InlineData(2)]
    public void TrialExpiresWhenOverOrClockSetBack(int startDaysFromNow)
    {
        Sandbox.SetTrialStart(Code, DateTime.Now.AddDays(startDaysFromNow));
        TrialPeriod.Init(Code);
        Assert.Equal(TrialPeriodState.Expired, TrialPeriod.State);
    }
}
