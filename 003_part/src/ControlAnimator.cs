using System;
using SilverXControls;
using SilverXControls.Animation;
using SilverXControls.Easing;

internal sealed partial class ControlAnimator
{
    private SilverXControls.Control control;
    private bool active;
    private Timeline timeline;
    private EventHandler completedHandler;
    private readonly double easingExponent = 3;
    private readonly int durationMs = 200;

    public ControlAnimator(Control c)
    {
        control = c;

        // Exponential ease with exponent 3 over a 200 ms timeline; each progress tick goes to
        // OnTimelineProgress.
        ExponentialEase easing = new ExponentialEase();
        easing.Exponent = easingExponent;

        timeline = new Timeline();
        timeline.TimelineProgress += new EventHandler(OnTimelineProgress);
        timeline.EasingFunction = easing;
        timeline.Duration = durationMs;
    }
}
