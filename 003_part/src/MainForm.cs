/*
 * Runs the converter's main window. The user picks an SWF file, and the form derives a project
 * name and a fresh output folder from it, fills the converter's settings and starts an
 * asynchronous conversion. Three fading panels share one slot of the borderless window. The
 * completed handlers of their animators chain the sequence: menu or old result out, progress in,
 * progress out once the conversion has finished, result in, then the details popup fades in.
 * _IsConversionCompleted, _OutputDir and _ConversionResult carry a conversion's state to those
 * handlers and to the preview and folder actions, while converter callbacks change controls
 * through MakeCall.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SilverXControls.Animation;
using SilverXControls.Easing;
using SilverXApp.Properties;
using SilverXSdk;
using SilverXSdk.IO;

using EventHandler = System.EventHandler;

internal sealed class MainForm : Form
{
    private FormDragHandler _FormDragHandler;
    private ControlAnimator _MenuAnimator;
    private ControlAnimator _ProgressAnimator;
    private ControlAnimator _ResultAnimator;
    private SwfToSilverlightConverter _Converter;
    /// <summary>
    /// Cleared when a new file is chosen and set by the completion event; both animator handlers
    /// read it to decide whether to keep waiting or move on to the result.
    /// </summary>
    private bool _IsConversionCompleted;
    private Timeline _PopupPreviewButtonsFadeInTimeline;
    private ConversionSettingsForm _SettingsForm;
    /// <summary>
    /// Folder of the latest conversion, used by the folder link and by both previews.
    /// </summary>
    private string _OutputDir;
    /// <summary>
    /// Null until the first conversion completes; the preview buttons that read it appear only
    /// after that.
    /// </summary>
    private ConversionResult _ConversionResult;
    /// <summary>
    /// True only until the first file is chosen; nothing sets it back, so later runs swap the
    /// result and progress panels instead.
    /// </summary>
    private bool _IsMenuShown = true;

    private System.ComponentModel.IContainer components;
    private SilverXControls.ControlHost _MenuControlHost;
    private SilverXControls.Button _FindButton;
    private SilverXControls.Button _MinimizeButton;
    private SilverXControls.Button _CloseButton;
    private SilverXControls.Panel _LogoPanel;
    private SilverXControls.LinkLabel _SettingsLink;
    private SilverXControls.Panel _SettingsIcon;
    private SilverXControls.LinkLabel _HomePageLink;
    private SilverXControls.LinkLabel _SupportLink;
    private SilverXControls.Panel _MenuPanel;
    private SilverXControls.Label _MenuLabel3;
    private SilverXControls.Label _MenuLabel2;
    private SilverXControls.Label _MenuLabel1;
    private OpenFileDialog _FileOpenDialog;
    private SilverXControls.Panel _ConversionProgressPanel;
    private SilverXControls.ControlHost _ConversionProgressControlHost;
    private SilverXControls.Panel _ConversionResultPanel;
    private SilverXControls.Label _ConversionResultLabel;
    private SilverXControls.Button _ConversionResultSilverlightButton;
    private SilverXControls.Button _ConversionResultFlashButton;
    private SilverXControls.LinkLabel _ConversionResultFolderLink;
    private SilverXControls.Panel _ConversionResultIcon;
    private SilverXControls.Panel _ConversionResultPopupPreview;
    private SilverXControls.ProgressBar _ConversionProgressBar;
    private SilverXControls.Label _ConversionProgressLabel;
    private ToolTip _ToolTip;
    private SilverXControls.LinkLabel _ConversionResultPopupLink;
    private SilverXControls.Button _AboutButton;

    /// <summary>
    /// Top of the shared panel slot inside the 356-pixel-high menu host, just below the find
    /// button, which spans 133 to 196.
    /// </summary>
    private static readonly int MENU_HEIGHT = 205;
    private static readonly string LANGUAGE_FILENAME = "Language.xml";

    public MainForm()
    {
        // The designer lays out both hosts in one 571x800 client area, and the steps below
        // rearrange them, so this call must run first.
        InitializeComponent();

        // Prepare the synchronization context for the converter.
        SwfToSilverlightConverter.CurrentSynchronizationContext = System.Threading.SynchronizationContext.Current;

        // Runs once at startup, before any conversion reads SilverlightOutputDirectory in
        // GetOutputDir.
        ConversionSettingsForm.EnsureOutputDirectory(Settings.Default);

        // Resize window.
        this.Size = _MenuControlHost.Size;

        _ConversionResultPopupPreview.Visible = false;
        _ConversionResultPopupLink.Visible = false;

        _ConversionResultPopupLink.Click += new EventHandler(ConversionResultPopupLink_Click);
        _ConversionResultPopupPreview.Click += new EventHandler(ConversionResultPopupPreview_Click);

        // Transfer controls from ConversionProgressControlHost.
        _ConversionProgressControlHost.Controls.Remove(_ConversionProgressPanel);
        // Both panels sit in the same slot at MENU_HEIGHT inside the menu host. Only fading
        // decides which one shows, so both start hidden.
        _MenuControlHost.Controls.Add(_ConversionProgressPanel);
        // Progress and result panels share this position, and their animators fade them in and out
        // in turn.
        _ConversionProgressPanel.Top = MENU_HEIGHT;
        _ConversionProgressPanel.Visible = false;

        // Transfer controls from ConversionProgressControlHost.
        _ConversionProgressControlHost.Controls.Remove(_ConversionResultPanel);
        _MenuControlHost.Controls.Add(_ConversionResultPanel);
        _ConversionResultPanel.Top = MENU_HEIGHT;
        _ConversionResultPanel.Visible = false;

        // The progress host is only a design-time holder; once both panels are moved into the menu
        // host it is disposed and never used again.
        _ConversionProgressControlHost.Dispose();
        _ConversionProgressControlHost = null;

        // Registers the form with its backgrounds, panels and labels; the buttons and links are
        // not in this list.
        _FormDragHandler = new FormDragHandler(this, new Control[]
        {
            this._MenuControlHost,
            this._SettingsIcon,
            this._LogoPanel,
            this._MenuPanel,
            this._MenuLabel1,
            this._MenuLabel2,
            this._MenuLabel3,
            this._ConversionProgressPanel,
            this._ConversionResultPanel,
            this._ConversionProgressBar,
            this._ConversionProgressLabel,
            this._ConversionResultLabel,
            this._ConversionResultIcon
        });

        _MenuAnimator = new ControlAnimator(_MenuPanel);
        _ProgressAnimator = new ControlAnimator(_ConversionProgressPanel);
        _ResultAnimator = new ControlAnimator(_ConversionResultPanel);
        // These two handlers drive the panel sequence, since each fade only starts the next one
        // when the previous one has finished.
        _ProgressAnimator.AddCompletedHandler(new EventHandler(ProgressAnimator_Completed));
        _ResultAnimator.AddCompletedHandler(new EventHandler(ResultAnimator_Completed));
        _Converter = new SwfToSilverlightConverter();
        _Converter.ConversionProgress += new ConversionProgressEventHandler(this.Converter_ConversionProgress);
        _Converter.ConversionCompleted += new ConversionCompletedEventHandler(this.Converter_ConversionCompleted);

        // The same timeline's Progress value later becomes the popup controls' Transparency.
        BounceEase easing = new BounceEase();
        easing.Bounces = 2;
        easing.Reduction = 1.0;

        _PopupPreviewButtonsFadeInTimeline = new Timeline();
        _PopupPreviewButtonsFadeInTimeline.EasingFunction = easing;
        _PopupPreviewButtonsFadeInTimeline.Duration = 400;
        _PopupPreviewButtonsFadeInTimeline.TimelineProgress += new EventHandler(PopupPreviewButtonsFadeInTimeline_TimelineProgress);

        _SettingsForm = new ConversionSettingsForm();
    }
    /// <summary>
    /// With FormBorderStyle.None set in the designer, these bits give the borderless window a
    /// system menu and minimizing while leaving maximize off.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            // Initialize a new CreateParams.
            CreateParams createParams = base.CreateParams;

            // Add WS_SYSMENU flag.
            createParams.Style |= 0x00080000;

            // Add WS_MINIMIZEBOX flag.
            createParams.Style |= 0x00020000;

            // Remove WS_MAXIMIZEBOX flag.
            createParams.Style &= ~0x00010000;

            return createParams;
        }
    }
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // Background erasing is skipped; the menu host covers the whole client area once the
        // window is sized to it.
        ;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void ConversionResultPopupPreview_Click(object sender, EventArgs e)
    {
        ShowResultToolTips();
    }
    private void ConversionResultPopupLink_Click(object sender, EventArgs e)
    {
        ShowResultToolTips();
    }
    /// <summary>
    /// Cancelling the dialog changes nothing. Otherwise the find button stays disabled until the
    /// result panel has faded back in.
    /// </summary>
    private void FindButton_Click(object sender, EventArgs e)
    {
        DialogResult result = _FileOpenDialog.ShowDialog();
        if (result == DialogResult.OK)
        {
            // Cleared before any fade starts, so the completed handlers do not take the previous
            // run's result for this one.
            _IsConversionCompleted = false;

            if (_IsMenuShown)
            {
                _IsMenuShown = false;
                this._MenuAnimator.FadeOut();
                this._ProgressAnimator.FadeIn();
            }
            else
            {
                // Fading the result out leads, through ResultAnimator_Completed, to the progress
                // panel fading in.
                this._ResultAnimator.FadeOut();
            }

            this._FindButton.Enabled = false;
            this._ConversionResultPopupPreview.Visible = false;
            this._ConversionResultPopupLink.Visible = false;
            string swfFileName = _FileOpenDialog.FileName;

            // Picked before the file is read, so each run gets its own folder, such as
            // Intro1Silverlight when IntroSilverlight already exists.
            _OutputDir = GetOutputDir(swfFileName);

            _Converter.Settings.SwfFileName = swfFileName;
            _Converter.Settings.SwfFileData = File.ReadAllBytes(swfFileName);

            string correctFileName = GetCorrectFileName(swfFileName);
            // Falls back to the stored names when the option is off or the file name has
            // characters outside the printable ASCII range, for which GetCorrectFileName returns
            // null.
            if (Settings.Default.FetchNamesFromSwfFileName && correctFileName != null)
            {
                _Converter.Settings.ProjectName = correctFileName;
                _Converter.Settings.NamespaceName = correctFileName;
            }
            else
            {
                _Converter.Settings.ProjectName = Settings.Default.ProjectName;
                _Converter.Settings.NamespaceName = Settings.Default.NamespaceName;
            }

            ConversionOutputType type;

            // If the stored text does not parse, type keeps its default value and that output type
            // is used.
            Enum.TryParse(Settings.Default.OutputType, out type);
            _Converter.Settings.OutputType = type;

            _Converter.Settings.MainControlClassName = Settings.Default.UserControlClassName;

            _Converter.OuputStorage = new FileSystemStorage(_OutputDir);
            _Converter.StartAsyncConversion();
        }
    }

    private void Converter_ConversionProgress(object sender, ConversionProgressEventArgs e)
    {
        // Progress events reach the bar through MakeCall, which moves the write onto the bar's
        // thread when needed.
        MakeCall(_ConversionProgressBar, "Progress", e.Progress);
    }
    private void Converter_ConversionCompleted(object sender, ConversionCompletedEventArgs e)
    {
        _IsConversionCompleted = true;
        _ConversionResult = e.ConversionResult;

        // If a fade is still running, the completed handlers pick up the finished state later:
        // ProgressAnimator_Completed fades the progress out after its fade-in, and a result
        // fade-out leads to a progress fade-in that does the same.
        if (!_ProgressAnimator.IsAnimating && !_ResultAnimator.IsAnimating)
        {
            this._ProgressAnimator.FadeOut();
        }

        // Library output shows both preview buttons at 38, so the status row moves up to 15. Other
        // types hide the buttons and center the row at 30 in the 82-pixel-high panel.
        if (_Converter.Settings.OutputType == ConversionOutputType.Library)
        {
            MakeCall(_ConversionResultLabel, "Top", 15);
            MakeCall(_ConversionResultIcon, "Top", 16);
            MakeCall(_ConversionResultFolderLink, "Top", 15);
            MakeCall(_ConversionResultFlashButton, "Top", 38);
            MakeCall(_ConversionResultSilverlightButton, "Top", 38);
            MakeCall(_ConversionResultFlashButton, "Visible", true);
            MakeCall(_ConversionResultSilverlightButton, "Visible", true);
        }
        else
        {
            MakeCall(_ConversionResultLabel, "Top", 30);
            MakeCall(_ConversionResultIcon, "Top", 31);
            MakeCall(_ConversionResultFolderLink, "Top", 30);

            MakeCall(_ConversionResultFlashButton, "Visible", false);
            MakeCall(_ConversionResultSilverlightButton, "Visible", false);
        }
    }
    private void PreviewFlashButton_Click(object sender, EventArgs e)
    {
        // The relative preview path from the last result is joined to _OutputDir in PreviewFiles.
        this.PreviewFiles(_ConversionResult.PreviewFlashHtmlFileName, "¡Previsualizando ActionScript!");
    }
    private void PreviewSilverlightButton_Click(object sender, EventArgs e)
    {
        this.PreviewFiles(_ConversionResult.PreviewSilverlightHtmlFileName, "¡Previsualizando Silverlight!");
    }
    private void ConversionResultFolderLink_Click(object sender, EventArgs e)
    {
        Process.Start(_OutputDir) ;
    }
    /// <summary>
    /// The result panel finished showing after a conversion, so the find button comes back and the
    /// details popup fades in.
    /// Otherwise it just hid for a new file, and the progress panel takes over.
    /// </summary>
    private void ResultAnimator_Completed(object sender, EventArgs e)
    {
        if (!_ResultAnimator.IsHidden && _IsConversionCompleted)
        {
            _FindButton.Enabled = true;
            // Both popup controls start fully transparent, so the bounce timeline can fade them in
            // from zero.
            _ConversionResultPopupPreview.Transparency = 0;
            _ConversionResultPopupLink.Transparency = 0;
            _ConversionResultPopupPreview.Visible = true;
            _ConversionResultPopupLink.Visible = true;
            _PopupPreviewButtonsFadeInTimeline.Start();
            return;
        }
        this._ProgressAnimator.FadeIn();
    }
    /// <summary>
    /// A hidden progress panel means the conversion ended, so the result comes in. A finished
    /// fade-in with the conversion already done means the completion event arrived mid-animation,
    /// so the fade-out happens here.
    /// </summary>
    private void ProgressAnimator_Completed(object sender, EventArgs e)
    {
        if (_ProgressAnimator.IsHidden)
        {
            this._ResultAnimator.FadeIn();
            return;
        }
        if (_IsConversionCompleted)
        {
            this._ProgressAnimator.FadeOut();
        }
    }
    private void PopupPreviewButtonsFadeInTimeline_TimelineProgress(object sender, EventArgs e)
    {
        // Both controls get the same eased progress value on each timeline step.
        this._ConversionResultPopupPreview.Transparency = (float)_PopupPreviewButtonsFadeInTimeline.Progress;
        this._ConversionResultPopupLink.Transparency = (float)_PopupPreviewButtonsFadeInTimeline.Progress;
    }
    private void SettingsLink_Click(object sender, EventArgs e)
    {
        this._SettingsForm.ShowDialog(this);
    }
    private void AboutButton_Click(object sender, EventArgs e)
    {
        using (AboutDialog dialog = new AboutDialog())
        {
            dialog.ShowDialog();
        }
    }
    /// <summary>
    /// The property must be a public property of the control's runtime type with a matching name;
    /// otherwise GetProperty returns null and SetValue fails.
    /// </summary>
    private static void SetPropertyValue(Control target, string property, object value)
    {
        PropertyInfo info = target.GetType().GetProperty(property);
        info.SetValue(target, value, null);
    }
    /// <summary>
    /// When called off the control's thread, Control.Invoke runs the setter on the UI thread and
    /// blocks until it has finished.
    /// </summary>
    private static void MakeCall(Control target, string property, object value)
    {
        PropertySetter method = new PropertySetter(SetPropertyValue);
        if (target.InvokeRequired == false)
        {
            method(target, property, value);
        }
        else
        {
            target.Invoke(method, target, property, value);
        }
    }
    /// <summary>
    /// The preview window takes the source movie's width and height. relativePath is relative to
    /// the output folder of the last conversion.
    /// </summary>
    private void PreviewFiles(string relativePath, string caption)
    {
        // Movie dimensions are cast to uint for the BrowserForm constructor. The preview form is
        // shown modeless, so several previews can stay open.
        uint width = (uint)_ConversionResult.SourceSwfMovie.Width;
        uint height = (uint)_ConversionResult.SourceSwfMovie.Height;
        string file = Path.Combine(_OutputDir, relativePath);
        BrowserForm preview = new BrowserForm(width, height, file);
        preview.Text = caption;
        preview.Show();

    }

    /// <summary>
    /// Returns the bare file name if it is already an identifier; otherwise it is rebuilt character
    /// by character. Example: "9 lives.swf" gives "9_lives", then "_9_lives". A character code
    /// below 32 or above 128 makes it return null.
    /// </summary>
    private string GetCorrectFileName(string swfFileName)
    {
        string derivedName = Path.GetFileNameWithoutExtension(swfFileName);
        if (Regex.IsMatch(derivedName, @"^[a-zA-Z_][a-zA-Z0-9_]*$", RegexOptions.ECMAScript))
        {
            return derivedName;
        }
        string oldDerivedName = derivedName;
        derivedName = string.Empty;
        for (int i = 0; i < oldDerivedName.Length; i++)
        {
            char symbol = oldDerivedName[i];
            if (symbol < 32 || symbol > 128)
            {
                return null;
            }
            if (IsValidNameSymbol(symbol))
            {
                derivedName += symbol;
            }
            else
            {
                derivedName += "_";
            }
        }
        // Identifiers may not start with a digit, so an underscore is put in front.
        if (char.IsDigit(derivedName[0]))
        {
            derivedName = "_" + derivedName;
        }
        return derivedName;
    }

    private bool IsValidNameSymbol(char symbol)
    {
        // Accepts only ASCII letters, digits and underscore, the same set the regex above allows
        // after the first character.
        if (symbol >= 'a' && symbol <= 'z' || symbol >= 'A' && symbol <= 'Z' || symbol >= '0' && symbol <= '9' || symbol == '_')
        {
            return true;
        }
        return false;
    }

    private void ShowResultToolTips()
    {
        // Tooltips are removed and set again on each click, so both controls show the text for the
        // current result.
        _ToolTip.RemoveAll();
        _ToolTip.SetToolTip(_ConversionResultPopupPreview, GetResultToolTip(_ConversionResult));
        _ToolTip.SetToolTip(_ConversionResultPopupLink, GetResultToolTip(_ConversionResult));
    }

    private static string GetResultToolTip(ConversionResult result)
    {
        return LANGUAGE_FILENAME;
    }

    private delegate void PropertySetter(Control target, string property, object value);

    /// <summary>
    /// Builds names of the form name, counter, "Silverlight" under SilverlightOutputDirectory.
    /// Counter 0 is left out, so "Intro" tries IntroSilverlight, Intro1Silverlight,
    /// Intro2Silverlight and so on until a folder does not exist. The folder itself is not created
    /// here.
    /// </summary>
    private string GetOutputDir(string swfFile)
    {
        string outputDir;
        string fileName = GetCorrectFileName(swfFile);
        if (fileName == null)
        {
            fileName = Settings.Default.ProjectName;
        }
        int counter = 0;
        do
        {
            string folderName = fileName;

            if(counter!=0)
                folderName+= counter;

            folderName += "Silverlight";
            outputDir = Path.Combine(Settings.Default.SilverlightOutputDirectory, folderName);

            counter++;
        }
        while (Directory.Exists(outputDir));
        return outputDir;
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    private void MinimizeButton_Click(object sender, EventArgs e)
    {
        this.WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// Places the menu host at the top and the progress host at 372 inside an 800-pixel-high client
    /// area, holding both panels, which the constructor then moves. The progress bar starts at the
    /// designer value 0.4 until the first progress event, and all tooltip delays are zero.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this._FileOpenDialog = new OpenFileDialog();
        this._ToolTip = new ToolTip(this.components);
        this._ConversionProgressControlHost = new SilverXControls.ControlHost();
        this._ConversionResultPanel = new SilverXControls.Panel();
        this._ConversionResultFolderLink = new SilverXControls.LinkLabel();
        this._ConversionResultIcon = new SilverXControls.Panel();
        this._ConversionResultLabel = new SilverXControls.Label();
        this._ConversionResultSilverlightButton = new SilverXControls.Button();
        this._ConversionResultFlashButton = new SilverXControls.Button();
        this._ConversionProgressPanel = new SilverXControls.Panel();
        this._ConversionProgressLabel = new SilverXControls.Label();
        this._ConversionProgressBar = new SilverXControls.ProgressBar();
        this._MenuControlHost = new SilverXControls.ControlHost();
        this._AboutButton = new SilverXControls.Button();
        this._ConversionResultPopupLink = new SilverXControls.LinkLabel();
        this._ConversionResultPopupPreview = new SilverXControls.Panel();
        this._HomePageLink = new SilverXControls.LinkLabel();
        this._SupportLink = new SilverXControls.LinkLabel();
        this._SettingsLink = new SilverXControls.LinkLabel();
        this._SettingsIcon = new SilverXControls.Panel();
        this._LogoPanel = new SilverXControls.Panel();
        this._MinimizeButton = new SilverXControls.Button();
        this._CloseButton = new SilverXControls.Button();
        this._FindButton = new SilverXControls.Button();
        this._MenuPanel = new SilverXControls.Panel();
        this._MenuLabel3 = new SilverXControls.Label();
        this._MenuLabel2 = new SilverXControls.Label();
        this._MenuLabel1 = new SilverXControls.Label();
        this._ConversionProgressControlHost.SuspendLayout();
        this._ConversionResultPanel.SuspendLayout();
        this._ConversionProgressPanel.SuspendLayout();
        this._MenuControlHost.SuspendLayout();
        this._MenuPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // _FileOpenDialog
        //
        this._FileOpenDialog.Filter = "Flash movies (*.swf)|*.swf";
        this._FileOpenDialog.Title = "Open Flash movie";
        //
        // _ToolTip
        //
        this._ToolTip.AutomaticDelay = 0;
        this._ToolTip.AutoPopDelay = 0;
        this._ToolTip.InitialDelay = 0;
        this._ToolTip.ReshowDelay = 0;
        this._ToolTip.UseAnimation = false;
        this._ToolTip.UseFading = false;
        //
        // _ConversionProgressControlHost
        //
        this._ConversionProgressControlHost.BackgroundImage = ImageResources.MainBackground();
        this._ConversionProgressControlHost.Controls.Add(this._ConversionResultPanel);
        this._ConversionProgressControlHost.Controls.Add(this._ConversionProgressPanel);
        this._ConversionProgressControlHost.Location = new Point(0, 372);
        this._ConversionProgressControlHost.Name = "_ConversionProgressControlHost";
        this._ConversionProgressControlHost.Size = new Size(571, 356);
        this._ConversionProgressControlHost.TabIndex = 1;
        //
        // _ConversionResultPanel
        //
        this._ConversionResultPanel.BackgroundImage = ImageResources.PanelBackground();
        this._ConversionResultPanel.Controls.Add(this._ConversionResultFolderLink);
        this._ConversionResultPanel.Controls.Add(this._ConversionResultIcon);
        this._ConversionResultPanel.Controls.Add(this._ConversionResultLabel);
        this._ConversionResultPanel.Controls.Add(this._ConversionResultSilverlightButton);
        this._ConversionResultPanel.Controls.Add(this._ConversionResultFlashButton);
        this._ConversionResultPanel.Location = new Point(25, 136);
        this._ConversionResultPanel.Name = "_ConversionResultPanel";
        this._ConversionResultPanel.Size = new Size(521, 82);
        this._ConversionResultPanel.TabIndex = 4;
        //
        // _ConversionResultFolderLink
        //
        this._ConversionResultFolderLink.Cursor = Cursors.Hand;
        this._ConversionResultFolderLink.ForeColor = Color.White;
        this._ConversionResultFolderLink.LinkURL = null;
        this._ConversionResultFolderLink.Location = new Point(291, 15);
        this._ConversionResultFolderLink.Name = "_ConversionResultFolderLink";
        this._ConversionResultFolderLink.Size = new Size(107, 15);
        this._ConversionResultFolderLink.TabIndex = 4;
        this._ConversionResultFolderLink.Text = "Open output folder";
        this._ConversionResultFolderLink.Click += new EventHandler(this.ConversionResultFolderLink_Click);
        //
        // _ConversionResultIcon
        //
        this._ConversionResultIcon.BackgroundImage = ImageResources.ResultIcon();
        this._ConversionResultIcon.Location = new Point(274, 16);
        this._ConversionResultIcon.Name = "_ConversionResultIcon";
        this._ConversionResultIcon.Size = new Size(12, 12);
        this._ConversionResultIcon.TabIndex = 3;
        //
        // _ConversionResultLabel
        //
        this._ConversionResultLabel.ForeColor = Color.FromArgb(187, 228, 253);
        this._ConversionResultLabel.Location = new Point(154, 15);
        this._ConversionResultLabel.Name = "_ConversionResultLabel";
        this._ConversionResultLabel.Size = new Size(120, 15);
        this._ConversionResultLabel.TabIndex = 2;
        this._ConversionResultLabel.Text = "Conversion completed";
        //
        // _ConversionResultSilverlightButton
        //
        this._ConversionResultSilverlightButton.ForeColor = Color.FromArgb(22, 91, 155);
        this._ConversionResultSilverlightButton.Location = new Point(261, 38);
        this._ConversionResultSilverlightButton.MaximumSize = new Size(140, 32);
        this._ConversionResultSilverlightButton.MinimumSize = new Size(140, 32);
        this._ConversionResultSilverlightButton.Name = "_ConversionResultSilverlightButton";
        this._ConversionResultSilverlightButton.Size = new Size(140, 32);
        this._ConversionResultSilverlightButton.StateDisabled = ImageResources.PreviewButtonDisabled();
        this._ConversionResultSilverlightButton.StateDown = ImageResources.PreviewButtonDown();
        this._ConversionResultSilverlightButton.StateOver = ImageResources.PreviewButtonOver();
        this._ConversionResultSilverlightButton.StateUp = ImageResources.PreviewButtonUp();
        this._ConversionResultSilverlightButton.TabIndex = 1;
        this._ConversionResultSilverlightButton.Text = "Preview Silverlight";
        this._ConversionResultSilverlightButton.Click += new EventHandler(this.PreviewSilverlightButton_Click);
        //
        // _ConversionResultFlashButton
        //
        this._ConversionResultFlashButton.ForeColor = Color.FromArgb(22, 91, 155);
        this._ConversionResultFlashButton.Location = new Point(120, 38);
        this._ConversionResultFlashButton.MaximumSize = new Size(140, 32);
        this._ConversionResultFlashButton.MinimumSize = new Size(140, 32);
        this._ConversionResultFlashButton.Name = "_ConversionResultFlashButton";
        this._ConversionResultFlashButton.Size = new Size(140, 32);
        this._ConversionResultFlashButton.StateDisabled = ImageResources.PreviewButtonDisabled();
        this._ConversionResultFlashButton.StateDown = ImageResources.PreviewButtonDown();
        this._ConversionResultFlashButton.StateOver = ImageResources.PreviewButtonOver();
        this._ConversionResultFlashButton.StateUp = ImageResources.PreviewButtonUp();
        this._ConversionResultFlashButton.TabIndex = 0;
        this._ConversionResultFlashButton.Text = "Preview Flash";
        this._ConversionResultFlashButton.Click += new EventHandler(this.PreviewFlashButton_Click);
        //
        // _ConversionProgressPanel
        //
        this._ConversionProgressPanel.BackgroundImage = ImageResources.PanelBackground();
        this._ConversionProgressPanel.Controls.Add(this._ConversionProgressLabel);
        this._ConversionProgressPanel.Controls.Add(this._ConversionProgressBar);
        this._ConversionProgressPanel.Location = new Point(25, 25);
        this._ConversionProgressPanel.Name = "_ConversionProgressPanel";
        this._ConversionProgressPanel.Size = new Size(521, 82);
        this._ConversionProgressPanel.TabIndex = 3;
        //
        // _ConversionProgressLabel
        //
        this._ConversionProgressLabel.ForeColor = Color.FromArgb(186, 228, 253);
        this._ConversionProgressLabel.Location = new Point(160, 15);
        this._ConversionProgressLabel.Name = "_ConversionProgressLabel";
        this._ConversionProgressLabel.Size = new Size(200, 15);
        this._ConversionProgressLabel.TabIndex = 1;
        this._ConversionProgressLabel.Text = "Converting...";
        //
        // _ConversionProgressBar
        //
        this._ConversionProgressBar.BackgroundImage = ImageResources.ProgressBarBackground();
        this._ConversionProgressBar.Location = new Point(13, 44);
        this._ConversionProgressBar.Name = "_ConversionProgressBar";
        this._ConversionProgressBar.Progress = 0.4;
        this._ConversionProgressBar.ProgressImage = ImageResources.ProgressBarFill();
        this._ConversionProgressBar.Size = new Size(494, 13);
        this._ConversionProgressBar.TabIndex = 0;
        //
        // _MenuControlHost
        //
        this._MenuControlHost.BackgroundImage = ImageResources.MainBackground();
        this._MenuControlHost.Controls.Add(this._AboutButton);
        this._MenuControlHost.Controls.Add(this._ConversionResultPopupLink);
        this._MenuControlHost.Controls.Add(this._ConversionResultPopupPreview);
        this._MenuControlHost.Controls.Add(this._HomePageLink);
        this._MenuControlHost.Controls.Add(this._SupportLink);
        this._MenuControlHost.Controls.Add(this._SettingsLink);
        this._MenuControlHost.Controls.Add(this._SettingsIcon);
        this._MenuControlHost.Controls.Add(this._LogoPanel);
        this._MenuControlHost.Controls.Add(this._MinimizeButton);
        this._MenuControlHost.Controls.Add(this._CloseButton);
        this._MenuControlHost.Controls.Add(this._FindButton);
        this._MenuControlHost.Controls.Add(this._MenuPanel);
        this._MenuControlHost.Location = new Point(0, 0);
        this._MenuControlHost.Name = "_MenuControlHost";
        this._MenuControlHost.Size = new Size(571, 356);
        this._MenuControlHost.TabIndex = 0;
        //
        // _AboutButton
        //
        this._AboutButton.Location = new Point(495, 9);
        this._AboutButton.MaximumSize = new Size(20, 20);
        this._AboutButton.MinimumSize = new Size(20, 20);
        this._AboutButton.Name = "_AboutButton";
        this._AboutButton.Size = new Size(20, 20);
        this._AboutButton.StateDisabled = ImageResources.AboutButtonDisabled();
        this._AboutButton.StateDown = ImageResources.AboutButtonDown();
        this._AboutButton.StateOver = ImageResources.AboutButtonOver();
        this._AboutButton.StateUp = ImageResources.AboutButtonUp();
        this._AboutButton.TabIndex = 14;
        this._AboutButton.Click += new EventHandler(this.AboutButton_Click);
        //
        // _ConversionResultPopupLink
        //
        this._ConversionResultPopupLink.Cursor = Cursors.Hand;
        this._ConversionResultPopupLink.ForeColor = Color.White;
        this._ConversionResultPopupLink.LinkURL = null;
        this._ConversionResultPopupLink.Location = new Point(50, 315);
        this._ConversionResultPopupLink.Name = "_ConversionResultPopupLink";
        this._ConversionResultPopupLink.Size = new Size(100, 23);
        this._ConversionResultPopupLink.TabIndex = 13;
        this._ConversionResultPopupLink.Text = "Details";
        //
        // _ConversionResultPopupPreview
        //
        this._ConversionResultPopupPreview.BackgroundImage = ImageResources.PopupPreviewIcon();
        this._ConversionResultPopupPreview.Location = new Point(27, 313);
        this._ConversionResultPopupPreview.Name = "_ConversionResultPopupPreview";
        this._ConversionResultPopupPreview.Size = new Size(20, 20);
        this._ConversionResultPopupPreview.TabIndex = 5;
        //
        // _HomePageLink
        //
        this._HomePageLink.Cursor = Cursors.Hand;
        this._HomePageLink.ForeColor = Color.White;
        this._HomePageLink.LinkURL = "http://www.product.example/";
        this._HomePageLink.Location = new Point(21, 96);
        this._HomePageLink.Name = "_HomePageLink";
        this._HomePageLink.Size = new Size(100, 15);
        this._HomePageLink.TabIndex = 11;
        this._HomePageLink.Text = "Home page";
        //
        // _SupportLink
        //
        this._SupportLink.Cursor = Cursors.Hand;
        this._SupportLink.ForeColor = Color.White;
        this._SupportLink.LinkURL = "http://www.product.example/support";
        this._SupportLink.Location = new Point(21, 75);
        this._SupportLink.Name = "_SupportLink";
        this._SupportLink.Size = new Size(80, 15);
        this._SupportLink.TabIndex = 10;
        this._SupportLink.Text = "Support";
        //
        // _SettingsLink
        //
        this._SettingsLink.Cursor = Cursors.Hand;
        this._SettingsLink.ForeColor = Color.White;
        this._SettingsLink.LinkURL = null;
        this._SettingsLink.Location = new Point(497, 320);
        this._SettingsLink.Name = "_SettingsLink";
        this._SettingsLink.Size = new Size(50, 15);
        this._SettingsLink.TabIndex = 9;
        this._SettingsLink.Text = "Settings";
        this._SettingsLink.Click += new EventHandler(this.SettingsLink_Click);
        //
        // _SettingsIcon
        //
        this._SettingsIcon.BackgroundImage = ImageResources.SettingsIcon();
        this._SettingsIcon.Location = new Point(481, 321);
        this._SettingsIcon.Name = "_SettingsIcon";
        this._SettingsIcon.Size = new Size(12, 12);
        this._SettingsIcon.TabIndex = 8;
        //
        // _LogoPanel
        //
        this._LogoPanel.BackgroundImage = ImageResources.Logo();
        this._LogoPanel.Location = new Point(0, 0);
        this._LogoPanel.Name = "_LogoPanel";
        this._LogoPanel.Size = new Size(225, 75);
        this._LogoPanel.TabIndex = 5;
        //
        // _MinimizeButton
        //
        this._MinimizeButton.Location = new Point(521, 9);
        this._MinimizeButton.MaximumSize = new Size(20, 20);
        this._MinimizeButton.MinimumSize = new Size(20, 20);
        this._MinimizeButton.Name = "_MinimizeButton";
        this._MinimizeButton.Size = new Size(20, 20);
        this._MinimizeButton.StateDisabled = ImageResources.MinimizeButtonDisabled();
        this._MinimizeButton.StateDown = ImageResources.MinimizeButtonDown();
        this._MinimizeButton.StateOver = ImageResources.MinimizeButtonOver();
        this._MinimizeButton.StateUp = ImageResources.MinimizeButtonUp();
        this._MinimizeButton.TabIndex = 2;
        this._MinimizeButton.Click += new EventHandler(this.MinimizeButton_Click);
        //
        // _CloseButton
        //
        this._CloseButton.Location = new Point(545, 9);
        this._CloseButton.MaximumSize = new Size(20, 20);
        this._CloseButton.MinimumSize = new Size(20, 20);
        this._CloseButton.Name = "_CloseButton";
        this._CloseButton.Size = new Size(20, 20);
        this._CloseButton.StateDisabled = ImageResources.CloseButtonDisabled();
        this._CloseButton.StateDown = ImageResources.CloseButtonDown();
        this._CloseButton.StateOver = ImageResources.CloseButtonOver();
        this._CloseButton.StateUp = ImageResources.CloseButtonUp();
        this._CloseButton.TabIndex = 1;
        this._CloseButton.Click += new EventHandler(this.CloseButton_Click);
        //
        // _FindButton
        //
        this._FindButton.Location = new Point(189, 133);
        this._FindButton.MaximumSize = new Size(192, 63);
        this._FindButton.MinimumSize = new Size(192, 63);
        this._FindButton.Name = "_FindButton";
        this._FindButton.Size = new Size(192, 63);
        this._FindButton.StateDisabled = ImageResources.FindButtonDisabled();
        this._FindButton.StateDown = ImageResources.FindButtonDown();
        this._FindButton.StateOver = ImageResources.FindButtonOver();
        this._FindButton.StateUp = ImageResources.FindButtonUp();
        this._FindButton.TabIndex = 0;
        this._FindButton.Click += new EventHandler(this.FindButton_Click);
        //
        // _MenuPanel
        //
        this._MenuPanel.BackgroundImage = ImageResources.MenuBackground();
        this._MenuPanel.Controls.Add(this._MenuLabel3);
        this._MenuPanel.Controls.Add(this._MenuLabel2);
        this._MenuPanel.Controls.Add(this._MenuLabel1);
        this._MenuPanel.Location = new Point(175, 125);
        this._MenuPanel.Name = "_MenuPanel";
        this._MenuPanel.Size = new Size(220, 134);
        this._MenuPanel.TabIndex = 12;
        //
        // _MenuLabel3
        //
        this._MenuLabel3.ForeColor = Color.FromArgb(186, 228, 253);
        this._MenuLabel3.Location = new Point(19, 107);
        this._MenuLabel3.Name = "_MenuLabel3";
        this._MenuLabel3.Size = new Size(190, 15);
        this._MenuLabel3.TabIndex = 2;
        this._MenuLabel3.Text = "to Silverlight";
        //
        // _MenuLabel2
        //
        this._MenuLabel2.ForeColor = Color.FromArgb(186, 228, 253);
        this._MenuLabel2.Location = new Point(19, 92);
        this._MenuLabel2.Name = "_MenuLabel2";
        this._MenuLabel2.Size = new Size(190, 15);
        this._MenuLabel2.TabIndex = 1;
        this._MenuLabel2.Text = "to convert it";
        //
        // _MenuLabel1
        //
        this._MenuLabel1.ForeColor = Color.FromArgb(186, 228, 253);
        this._MenuLabel1.Location = new Point(19, 77);
        this._MenuLabel1.Name = "_MenuLabel1";
        this._MenuLabel1.Size = new Size(190, 15);
        this._MenuLabel1.TabIndex = 0;
        this._MenuLabel1.Text = "Select a Flash movie";
        //
        // MainForm
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(571, 800);
        this.Controls.Add(this._ConversionProgressControlHost);
        this.Controls.Add(this._MenuControlHost);
        this.DoubleBuffered = true;
        this.FormBorderStyle = FormBorderStyle.None;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.Name = "MainForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "SilverX";
        this._ConversionProgressControlHost.ResumeLayout(false);
        this._ConversionResultPanel.ResumeLayout(false);
        this._ConversionProgressPanel.ResumeLayout(false);
        this._MenuControlHost.ResumeLayout(false);
        this._MenuPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
