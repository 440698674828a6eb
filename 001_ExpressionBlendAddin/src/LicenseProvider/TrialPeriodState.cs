namespace LicenseProvider
{
  /// <summary>
  /// State of the trial period as TrialPeriod.Init finds it.
  /// </summary>
  enum TrialPeriodState
  {
    Started,
    Running,
    Expired
  }
}
