/*
 * Every image here comes from Flat, called once per accessor with that image's own colour. Only
 * StatusIcon asks for a size other than the default.
 */
using System.Drawing;

/// <summary>
/// Placeholder art: every image is a blank bitmap of one flat colour. Backgrounds are dark behind
/// the light label text, and the four button states have four different colours.
/// </summary>
internal static class ImageResources
{
    /// <summary>
    /// The five buttons (Find, Preview, About, Minimize, Close) all share these four colours, so
    /// every button shows the same colour in a given state. Over is 30 lighter than Up in each
    /// channel, and Down is 30 to 40 darker.
    /// </summary>
    private static readonly Color ButtonUp = Color.FromArgb(70, 130, 180);
    private static readonly Color ButtonOver = Color.FromArgb(100, 160, 210);
    private static readonly Color ButtonDown = Color.FromArgb(40, 90, 140);
    private static readonly Color ButtonDisabled = Color.FromArgb(120, 120, 120);

    /// <summary>
    /// Makes a new size-by-size bitmap on every call, so no two callers share an instance and each
    /// one owns the Image it gets. The Graphics is disposed right after Clear, but the bitmap is
    /// not, since it is the result. The default gives 8 by 8 pixels. A size of zero or less makes
    /// the Bitmap constructor throw.
    /// </summary>
    private static Image Flat(Color color, int size = 8)
    {
        Bitmap bitmap = new Bitmap(size, size);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(color);
        }
        return bitmap;
    }

    internal static Image MainBackground() { return Flat(Color.FromArgb(16, 40, 72)); }
    /// <summary>
    /// MenuBackground and PanelBackground use one colour, as do ProgressBarFill and SettingsIcon,
    /// and GetHeaderImage and StatusHeader, so images in each pair cannot be told apart.
    /// </summary>
    internal static Image MenuBackground() { return Flat(Color.FromArgb(24, 56, 96)); }
    internal static Image PanelBackground() { return Flat(Color.FromArgb(24, 56, 96)); }
    internal static Image Logo() { return Flat(Color.FromArgb(32, 72, 120)); }
    /// <summary>
    /// The track is the darkest colour in this class and the fill is one of the lightest, so the
    /// filled share of a bar contrasts with the rest.
    /// </summary>
    internal static Image ProgressBarBackground() { return Flat(Color.FromArgb(8, 24, 48)); }
    internal static Image ProgressBarFill() { return Flat(Color.FromArgb(186, 228, 253)); }
    internal static Image ResultIcon() { return Flat(Color.FromArgb(120, 200, 120)); }
    internal static Image SettingsIcon() { return Flat(Color.FromArgb(186, 228, 253)); }
    internal static Image PopupPreviewIcon() { return Flat(Color.FromArgb(240, 200, 80)); }
    internal static Image GetHeaderImage() { return Flat(Color.FromArgb(200, 220, 240)); }
    internal static Image StatusHeader() { return Flat(Color.FromArgb(200, 220, 240)); }
    /// <summary>
    /// Made at 20 by 20 instead of 8 by 8, and drawn in the same colour as PopupPreviewIcon.
    /// </summary>
    internal static Image StatusIcon() { return Flat(Color.FromArgb(240, 200, 80), 20); }

    internal static Image FindButtonUp() { return Flat(ButtonUp); }
    internal static Image FindButtonOver() { return Flat(ButtonOver); }
    internal static Image FindButtonDown() { return Flat(ButtonDown); }
    internal static Image FindButtonDisabled() { return Flat(ButtonDisabled); }
    internal static Image PreviewButtonUp() { return Flat(ButtonUp); }
    internal static Image PreviewButtonOver() { return Flat(ButtonOver); }
    internal static Image PreviewButtonDown() { return Flat(ButtonDown); }
    internal static Image PreviewButtonDisabled() { return Flat(ButtonDisabled); }
    internal static Image AboutButtonUp() { return Flat(ButtonUp); }
    internal static Image AboutButtonOver() { return Flat(ButtonOver); }
    internal static Image AboutButtonDown() { return Flat(ButtonDown); }
    internal static Image AboutButtonDisabled() { return Flat(ButtonDisabled); }
    internal static Image MinimizeButtonUp() { return Flat(ButtonUp); }
    internal static Image MinimizeButtonOver() { return Flat(ButtonOver); }
    internal static Image MinimizeButtonDown() { return Flat(ButtonDown); }
    internal static Image MinimizeButtonDisabled() { return Flat(ButtonDisabled); }
    internal static Image CloseButtonUp() { return Flat(ButtonUp); }
    internal static Image CloseButtonOver() { return Flat(ButtonOver); }
    internal static Image CloseButtonDown() { return Flat(ButtonDown); }
    internal static Image CloseButtonDisabled() { return Flat(ButtonDisabled); }
}
