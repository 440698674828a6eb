using Microsoft.Win32.SafeHandles;

namespace SilverXControls.Animation
{
    /// <summary>
    /// Raised as a timeline advances; the arguments carry its progress to subscribers.
    /// </summary>
    public delegate void TimelineProgressEventHandler(object sender, TimelineProgressEventArgs e);
}
