namespace SilverXControls.Animation
{
    /// <summary>
    /// Raised as a timeline advances; the arguments carry its progress to subscribers.
    /// </summary>
    public delegate void TimelineProgressEventHandler(object sender, TimelineProgressEventArgs e);

    /// <summary>
    /// Arguments of TimelineProgressEventHandler; the progress itself is read from the timeline.
    /// </summary>
    public class TimelineProgressEventArgs : System.EventArgs
    {
    }
}
