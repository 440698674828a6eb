/*
 * Tests the SilverXControls easing functions, Timeline, image Button and ProgressBar with xUnit.
 * The easing tests call Ease directly and sample it at fine steps. The control tests build
 * controls in code inside Ui.Run and give them flat single-colour bitmaps from Flat. They then
 * read one rendered pixel back with PixelOf, which shows which image was drawn at that spot. The
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SilverXControls.Animation;
using SilverXControls.Easing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlsTests
{
    static Bitmap Flat(Color color)
    {
        var bitmap = new Bitmap(4, 4);
        using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
        return bitmap;
    }

    /// <summary>
    /// Renders the whole control into a bitmap of its own size and reads one pixel from it. The
    /// returned Color is a value, so disposing the bitmap afterwards does not change it.
    /// Coordinates must lie inside the control's size, or GetPixel throws.
    /// </summary>
    static Color PixelOf(System.Windows.Forms.Control control, int x, int y)
    {
        using (var bitmap = new Bitmap(control.Width, control.Height))
        {
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap.GetPixel(x, y);
        }
    }

    [Fact]
    public void EasesRunFromZeroToOne()
    {
        var exponential = new ExponentialEase { Exponent = 3 };
        var bounce = new BounceEase { Bounces = 2, Reduction = 1.0 };
        foreach (IEasingFunction ease in new IEasingFunction[] { exponential, bounce })
        {
            // The third argument is a precision, so each end only has to match to 6 decimal
            // places.
            Assert.Equal(0, ease.Ease(0), 6);
            Assert.Equal(1, ease.Ease(1), 6);
        }
        // Checks that the exponential ease is strictly increasing at every 0.01 step. Because t
        // builds up rounding error as it is added to, the step closest to 1 may or may not run.
        for (double t = 0.01; t <= 1; t += 0.01)
            Assert.True(exponential.Ease(t) > exponential.Ease(t - 0.01));
    }

    [Fact]
    public void BounceDipsBackWithShrinkingBounces()
    {
        var bounce = new BounceEase { Bounces = 2, Reduction = 1.0 };
        var dips = new List<double>();
        // A dip is counted where the curve falls and then stops falling, that is, current <
        // previous and current <= next. Its depth is recorded as the distance below 1. With
        // Bounces = 2 the test expects exactly two dips, each shallower than the one before and
        // both deeper than 0.01.
        double previous = bounce.Ease(0), current = bounce.Ease(0.001);
        for (double t = 0.002; t <= 1; t += 0.001)
        {
            double next = bounce.Ease(t);
            if (current < previous && current <= next) dips.Add(1 - current);
            previous = current;
            current = next;
        }
        Assert.Equal(2, dips.Count);
        Assert.True(dips[0] > dips[1] && dips[1] > 0.01);
    }

    [Fact]
    public void TimelineRaisesProgressThenStopsAtTheEnd()
    {
        Ui.Run(() =>
        {
            var timeline = new Timeline { Duration = 100, EasingFunction = new ExponentialEase { Exponent = 3 } };
            var seen = new List<double>();
            // Records the timeline's own Progress property, not anything from the event arguments.
            timeline.TimelineProgress += (s, e) => seen.Add(timeline.Progress);
            timeline.Start();
            // Waits until the last recorded progress reaches 1, within 1e-9, to allow for
            // rounding. Requiring more than one event shows that intermediate steps were raised
            // before the end.
            Assert.True(Ui.PumpUntil(() => seen.Count > 0 && seen[seen.Count - 1] >= 1 - 1e-9));
            Assert.True(seen.Count > 1);
            int raised = seen.Count;
            // The condition passed here is never true. Afterwards, an unchanged event count shows
            // that the timeline raised nothing more once it had reached its end.
            Ui.PumpUntil(() => false, 150);
            Assert.Equal(raised, seen.Count);
        });
    }

    /// <summary>
    /// Makes the protected mouse and click handlers callable, so the test can drive state changes
    /// without a real mouse. Press sends a single left-button press at (5, 5).
    /// </summary>
    class TestButton : SilverXControls.Button
    {
        public void MouseIn() { OnMouseEnter(EventArgs.Empty); }
        public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
        public void MouseOut() { OnMouseLeave(EventArgs.Empty); }
        public void ClickIt() { OnClick(EventArgs.Empty); }
    }

    [Fact]
    public void ButtonDrawsItsStateAndIgnoresClicksWhenDisabled()
    {
        Ui.Run(() =>
        {
            var button = new TestButton
            {
                Size = new Size(20, 20),
                StateUp = Flat(Color.Red), StateOver = Flat(Color.Lime),
                StateDown = Flat(Color.Blue), StateDisabled = Flat(Color.Yellow)
            };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            Assert.Equal(Color.Red.ToArgb(), PixelOf(button, 10, 10).ToArgb());
            button.MouseIn();
            Assert.Equal(Color.Lime.ToArgb(), PixelOf(button, 10, 10).ToArgb());
            button.Press();
            Assert.Equal(Color.Blue.ToArgb(), PixelOf(button, 10, 10).ToArgb());
            // Leaving while pressed goes straight back to the Up image, not to the Down image.
            button.MouseOut();
            Assert.Equal(Color.Red.ToArgb(), PixelOf(button, 10, 10).ToArgb());
            // The first click counts while the button is enabled. The second comes after Enabled =
            // false and must be ignored, which leaves clicks at 1.
            button.ClickIt();
            button.Enabled = false;
            Assert.Equal(Color.Yellow.ToArgb(), PixelOf(button, 10, 10).ToArgb());
            button.ClickIt();
            Assert.Equal(1, clicks);
        });
    }

    [Fact]
    public void ProgressBarFillsItsShareOfTheWidth()
    {
        Ui.Run(() =>
        {
            var bar = new SilverXControls.ProgressBar
            {
                Size = new Size(100, 10),
                BackgroundImage = Flat(Color.Black),
                ProgressImage = Flat(Color.White)
            };
            // At progress 0.4 a bar 100 pixels wide should be filled from its left edge for about
            // 40 pixels. That puts x = 30 inside the white fill and x = 50 on the black
            // background.
            typeof(SilverXControls.ProgressBar).GetProperty("Progress").SetValue(bar, 0.4, null);
            Assert.Equal(Color.White.ToArgb(), PixelOf(bar, 30, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), PixelOf(bar, 50, 5).ToArgb());
        });
    }
}
