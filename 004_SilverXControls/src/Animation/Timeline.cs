using System;
using System.Diagnostics;
using SilverXControls.Easing;

namespace SilverXControls.Animation
{
    /// <summary>
    /// Runs for Duration milliseconds on the shared rendering timer and raises TimelineProgress on
    /// every tick; the last raise carries the end value, then the timeline stops.
    /// </summary>
    public class Timeline
    {
        private readonly Stopwatch clock = new Stopwatch();
        private bool running;

        /// <summary>Length of the timeline in milliseconds.</summary>
        public int Duration { get; set; }

        public IEasingFunction EasingFunction { get; set; }

        /// <summary>The eased fraction of Duration that has elapsed.</summary>
        public double Progress { get; private set; }

        public event EventHandler TimelineProgress;

        /// <summary>Starts from the beginning, also when already running.</summary>
        public void Start()
        {
            Progress = 0;
            clock.Restart();
            if (!running)
            {
                running = true;
                RenderEventSource.Instance.RenderingTimer.Tick += OnTick;
            }
        }

        public void Stop()
        {
            if (running)
            {
                running = false;
                RenderEventSource.Instance.RenderingTimer.Tick -= OnTick;
            }
            clock.Stop();
        }

        private void OnTick(object sender, EventArgs e)
        {
            double fraction = Duration > 0 ? Math.Min(1, clock.Elapsed.TotalMilliseconds / Duration) : 1;
            Progress = EasingFunction != null ? EasingFunction.Ease(fraction) : fraction;
            if (fraction >= 1)
            {
                Stop();
            }
            if (TimelineProgress != null)
            {
                TimelineProgress(this, EventArgs.Empty);
            }
        }
    }
}
