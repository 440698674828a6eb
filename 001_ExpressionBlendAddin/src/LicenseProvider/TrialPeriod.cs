/*
 * Tracks a fixed-length trial per product code. A file in the local application data folder holds
 * the time of the first run. Init must run before the static properties are read: it computes the
 * start, end, remaining time and state, which then stay fixed until Init runs again.
 */
using System;
using System.IO;

namespace LicenseProvider
{
  class TrialPeriod
  {
    public const int DaysCount = 14;

    private static TrialPeriodState state;
    private static DateTime startTime;
    private static DateTime endTime;
    private static TimeSpan timeLeft;

    private TrialPeriod()
    {
    }

    public static void Init(string productCode)
    {
      DateTime now = DateTime.Now;
      // ToBinary keeps the DateTime kind along with the ticks, so FromBinary restores the same
      // time on later runs.
      string nowString = now.ToBinary().ToString();

      string filePath = GetTrialFilePath(productCode);
      if (!File.Exists(filePath))
      {
        // File does not exist, so start the trial period. Current date/time is the start date/time
        File.WriteAllText(filePath, nowString);
        state = TrialPeriodState.Started;
        // On first run timeLeft becomes 14 days minus one second, so TimeLeft.Days is 13 and
        // DaysLeft reports 14 rather than 15.
        startTime = now - TimeSpan.FromSeconds(1);
      }
      else
      {
        // File exists, so read the start date/time from it
        string startTimeString = File.ReadAllText(filePath);
        startTime = DateTime.FromBinary(Int64.Parse(startTimeString));
      }

      // Calculate end time and remaining time
      TimeSpan trialPeriod = TimeSpan.FromDays(DaysCount);
      endTime = startTime + trialPeriod;
      timeLeft = endTime - now;

      // Detect clock manipulation
      // Has the trial period run out, or was the computer's clock set back before the start time?
      if (timeLeft < TimeSpan.Zero || timeLeft > trialPeriod)
      {
        // If so, the trail period is considered expired.
        state = TrialPeriodState.Expired;
      }
      else
      {
        // Else, trial still running...
        state = TrialPeriodState.Running;
      }
    }

    public static TrialPeriodState State
    {
      get { return state; }
    }

    public static DateTime StartTime
    {
      get { return startTime; }
    }

    public static DateTime EndTime
    {
      get { return endTime; }
    }

    public static TimeSpan TimeLeft
    {
      get { return timeLeft; }
    }

    public static int DaysLeft
    {
      // Days truncates, so adding one counts a partial day as a whole: 3 days 5 hours left reports
      // 4.
      get { return TimeLeft.Days + 1; }
    }

    /// <summary>
    /// Creates the folder when it is missing, so the first Init can write the file, which is named
    /// after the product code with a .trial extension.
    /// </summary>
    private static string GetTrialFilePath(string productCode)
    {
      string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
      folderPath = Path.Combine(folderPath, "DorteTro");

      if (!Directory.Exists(folderPath))
      {
        Directory.CreateDirectory(folderPath);
      }

      string fileName = productCode + ".trial";

      string filePath = Path.Combine(folderPath, fileName);
      return filePath;
    }
  }
}
