/*
 * Drives the main window end to end the way a user would. Each test writes a small movie file into
 * its own folder under the sandbox and points the stored settings at that folder. Convert then
 * clicks the find button, answers the open dialog and waits for the result panel. The tests check
 * the chosen output folder, the details popup and its tooltip, and the size of the preview window,
 * and each closes the forms it opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SilverXApp.Properties;
using Xunit;

public class ConversionTests
{
    /// <summary>An uncompressed movie header: 400 x 300 pixels, 24 frames a second, 48 frames.</summary>
    static readonly byte[] Movie = { 0x46, 0x57, 0x53, 0x0A, 0x15, 0x00, 0x00, 0x00, 0x80, 0x00, 0x00, 0xFA, 0x00, 0x00, 0x00, 0xBB, 0x80, 0x00, 0x18, 0x30, 0x00 };

    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets its own folder and the numbered
    /// output folders of different tests never collide.
    /// </summary>
    readonly string output = Path.Combine(Sandbox.Root, "out-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Shows the main window and converts a movie through its find button and file dialog, as a
    /// user does; returns when the result panel has fully appeared.
    /// </summary>
    MainForm Convert(string outputType, string fileName)
    {
        Directory.CreateDirectory(output);
        // Settings.Default is shared static state, so it is set on every call before the form is
        // created, which keeps the tests independent of their order.
        Settings.Default.SilverlightOutputDirectory = output;
        // The folder-number test relies on this, because the folder name then comes from the
        // movie's file name.
        Settings.Default.FetchNamesFromSwfFileName = true;
        Settings.Default.OutputType = outputType;
        string movie = Path.Combine(output, fileName);
        File.WriteAllBytes(movie, Movie);

        var form = new MainForm();
        form.Show();
        // The file name is set on the form's open dialog, so the dialog hands back the movie
        // written above.
        Member.Get<OpenFileDialog>(form, "_FileOpenDialog").FileName = movie;
        // The handler must be registered before the click, because the dialog is modal and the
        // click does not return until its Open button is pressed.
        Modal.WhenShown("DialogForm", dialog => ButtonsOf(dialog).First(b => b.Text.Contains("Open")).PerformClick());
        Member.Raise(Member.Get<Control>(form, "_FindButton"), "OnClick", EventArgs.Empty);
        var result = Member.Get<SilverXControls.Panel>(form, "_ConversionResultPanel");
        var find = Member.Get<Control>(form, "_FindButton");
        // Waits until the panel is visible and fully faded in and the find button is enabled
        // again; the assertion fails if PumpUntil gives up first.
        Assert.True(Ui.PumpUntil(() => result.Visible && result.Transparency >= 1 && find.Enabled));
        return form;
    }

    /// <summary>
    /// Walks the whole control tree depth first, so a button nested inside containers is found as
    /// well as one placed directly on the parent.
    /// </summary>
    static System.Collections.Generic.IEnumerable<Button> ButtonsOf(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            if (child is Button) yield return (Button)child;
            foreach (Button button in ButtonsOf(child)) yield return button;
        }
    }

    [Fact]
    public void MovieConvertsIntoTheFirstFreeNumberedFolder()
    {
        Ui.Run(() =>
        {
            // With my movie.swf the name becomes my_movie; my_movieSilverlight already exists, so
            // the first free folder is my_movie1Silverlight.
            Directory.CreateDirectory(Path.Combine(output, "my_movieSilverlight"));
            MainForm form = Convert("Silverlight4", "my movie.swf");
            Assert.Equal(Path.Combine(output, "my_movie1Silverlight"), Member.Get<string>(form, "_OutputDir"));
            form.Close();
        });
    }

    [Fact]
    public void DetailsFadeInAfterAResultAndClickingSetsTheirTooltips()
    {
        Ui.Run(() =>
        {
            MainForm form = Convert("Silverlight4", "details.swf");
            var popup = Member.Get<SilverXControls.Panel>(form, "_ConversionResultPopupPreview");
            var link = Member.Get<SilverXControls.LinkLabel>(form, "_ConversionResultPopupLink");
            // The popup and its link appear only after the result panel, so they are waited for
            // separately.
            Assert.True(Ui.PumpUntil(() => popup.Visible && link.Visible && popup.Transparency >= 0.999));
            var toolTip = Member.Get<ToolTip>(form, "_ToolTip");
            // The tooltip is empty until the link is clicked, and the click sets it.
            Assert.Equal("", toolTip.GetToolTip(popup));
            Member.Raise(link, "OnClick", EventArgs.Empty);
            Assert.Equal("Language.xml", toolTip.GetToolTip(popup));
            form.Close();
        });
    }

    [Fact]
    public void LibraryPreviewOpensAWindowSizedToTheMovie()
    {
        Ui.Run(() =>
        {
            MainForm form = Convert("Library", "preview.swf");
            Member.Raise(Member.Get<Control>(form, "_ConversionResultFlashButton"), "OnClick", EventArgs.Empty);
            // Single fails the test unless exactly one preview window is open.
            Form preview = Application.OpenForms.Cast<Form>().Single(f => f is BrowserForm);
            // The client area must match the frame size carried in the Movie header.
            Assert.Equal(new System.Drawing.Size(400, 300), preview.ClientSize);
            preview.Close();
            form.Close();
        });
    }
}
