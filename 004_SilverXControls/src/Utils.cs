using System.Windows.Forms;

namespace SilverXControls
{
    /// <summary>
    /// Shared source of redraw ticks: every control that subscribes to RenderingTimer shares one
    /// timer, so all animations advance on the same tick.
    /// </summary>
    public class RenderEventSource
    {
        private Timer renderingTimer = null;

        private RenderEventSource()
        {
            renderingTimer = new Timer();
            // 20 ms gives about 50 ticks per second; ticks are raised on the UI thread by the
            // Windows Forms message loop.
            renderingTimer.Interval = 20;
            renderingTimer.Start();
        }

        static RenderEventSource instance = null;
        public static RenderEventSource Instance
        {
            get
            {
                // Lazy creation without locking; the first access should come from the UI thread
                // that will pump the timer's messages.
                if (instance == null)
                {
                    instance = new RenderEventSource();
                }
                return instance;
            }
        }
        public Timer RenderingTimer
        {
            get
            {
                return renderingTimer;
            }
        }
    }

    /// <summary>
    /// State of the Button
    /// </summary>
    public enum ButtonState
    {
        /// <summary>
        /// Button state is up
        /// </summary>
        Up = 0x01,

        /// <summary>
        /// Button state is on Mouse Over
        /// </summary>
        Over = 0x02,

        /// <summary>
        /// Button state is on Mouse down
        /// </summary>
        Down = 0x03,

        /// <summary>
        /// Buttons state is disabled
        /// </summary>
        Disabled = 0x04
    }
}
