/*
 * Fades a control in or out by driving its Transparency with a 200 ms Timeline eased by an
 * exponential curve with exponent 3. FadeIn makes the control visible at Transparency 0 and raises
 * the value with the timeline's progress. FadeOut lowers it as one minus the progress. When
 * progress reaches 1, the active flag clears, a fade-out hides the control, and the handlers added
 * through AddCompletedHandler run. The progress callback reads fadingIn at every tick, so the most
 * recent FadeIn or FadeOut call decides the direction.
 */
using System;
using SilverXControls;
using SilverXControls.Animation;
using SilverXControls.Easing;

internal sealed partial class ControlAnimator
{
    private SilverXControls.Control control;
    private bool active;
    private bool fadingIn;
    private Timeline timeline;
    /// <summary>
    /// Handlers accumulate as a multicast delegate, and each one is called at the end of every
    /// fade.
    /// </summary>
    private EventHandler completedHandler;
    private readonly double easingExponent = 3;
    private readonly int durationMs = 200;

    public ControlAnimator(Control c)
    {
        control = c;

        ExponentialEase easing = new ExponentialEase();
        easing.Exponent = easingExponent;

        timeline = new Timeline();
        timeline.TimelineProgress += new EventHandler(OnTimelineProgress);
        timeline.EasingFunction = easing;
        timeline.Duration = durationMs;
    }

    public bool IsAnimating
    {
        get { return active; }
    }

    public bool IsHidden
    {
        get { return !control.Visible; }
    }

    public void AddCompletedHandler(EventHandler handler)
    {
        completedHandler += handler;
    }

    /// <summary>
    /// Shows the control fully transparent, then fades it in.
    /// </summary>
    public void FadeIn()
    {
        fadingIn = true;
        control.Transparency = 0;
        control.Visible = true;
        active = true;
        // From here, only OnTimelineProgress changes Transparency and clears active.
        timeline.Start();
    }

    /// <summary>
    /// Fades the control out, then hides it.
    /// </summary>
    public void FadeOut()
    {
        fadingIn = false;
        active = true;
        timeline.Start();
    }

    private void OnTimelineProgress(object sender, EventArgs e)
    {
        // For example, while fading out at progress 0.25, Transparency is 1 - 0.25 = 0.75.
        control.Transparency = (float)(fadingIn ? timeline.Progress : 1 - timeline.Progress);
        // The exponential ease reaches 1 only at the end of the timeline.
        if (timeline.Progress >= 1)
        {
            active = false;
            if (!fadingIn)
            {
                // The control is hidden only after the fade-out ends, so it stays visible while
                // its Transparency drops.
                control.Visible = false;
            }
            if (completedHandler != null)
            {
                completedHandler(this, EventArgs.Empty);
            }
        }
    }
}
