using System;

internal sealed class LicenseState
{
    private static LicenseProvider.TrialPeriodState status;
    private static System.DateTime firstRunDate;
    private static System.DateTime expirationDate;
    private static System.TimeSpan trialPeriod;

    private LicenseState()
    {
    }
}
