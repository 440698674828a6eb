/*
 * Modal dialog where the user previews a SWF file and sets import options before conversion. Its
 * bound properties read and write straight through to the shared SwfImporter, and each change
 * raises a notification so bindings and InputIsValid refresh. When the Flash ActiveX player can be
 * created, a preview control is hosted in the Preview border. The movie loads on first activation
 * and is rescaled to fit whenever the dialog resizes or the movie becomes ready. Without the
 * player, the preview controls are hidden and an install link is wired up instead. Callers must
 * Dispose the dialog to release the player control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Microsoft.Expression.Framework.Controls;
using Microsoft.Expression.Project;
using Microsoft.Expression.Project.UserInterface;
using Microsoft.Expression.Framework.UserInterface;
using Microsoft.Expression.Extensibility;
using System.Windows.Navigation;
using System.Windows.Documents;

namespace ExpressionBlendAddin.Dialogs
{
  class ImportDialog : Dialog, INotifyPropertyChanged
  {
    /// <summary>
    /// Null when the player is not installed; every player handler checks for that before use.
    /// </summary>
    private FlashPlayerControl flashPlayerControl;
    private bool disposed;
    private bool movieLoaded;
    private SwfImporter swfImporter;
    private MessageBubbleHelper userControlClassNameMessageBubble;
    private MessageBubbleHelper targetNamespaceNameMessageBubble;
    private Button playPauseButton;
    private Button resetButton;
    private WindowsFormsHost flashPlayerHost;
    private Border previewBorder;
    /// <summary>
    /// The movie's native frame size read from the SWF; a zero width or height turns off preview
    /// scaling.
    /// </summary>
    private Size flashMovieSize;      

    public ImportDialog(SwfImporter swfImporter)
    {
      this.swfImporter = swfImporter;

      InitializeComponent();

      OnPropertyChanged("InputIsValid");

      flashMovieSize = swfImporter.ReadSwfFrameSize();

      TextBox textBox = FindName("UserControlClassNameTextBox") as TextBox;
      // Each name text box gets a message bubble that checks its text as a project item name of
      // the target project.
      this.userControlClassNameMessageBubble = new MessageBubbleHelper(textBox, new ProjectItemNameValidator(swfImporter.TargetProject));

      textBox = FindName("TargetNamespaceNameTextBox") as TextBox;
      this.targetNamespaceNameMessageBubble = new MessageBubbleHelper(textBox, new ProjectItemNameValidator(swfImporter.TargetProject));

      Title = StringTable.ImportAdobeFlashFile + swfImporter.SwfFileName;

      // The launcher option is hidden when the importer reports no executable Silverlight project.
      if (!swfImporter.HaveExecutableSilverlightProject)
      {
        StackPanel stackPanel = FindName("CreateLauncherStackPanel") as StackPanel;
        stackPanel.Visibility = Visibility.Collapsed;
      }

      // Without the player the constructor returns here, so flashPlayerControl, flashPlayerHost,
      // previewBorder and both buttons stay null for the dialog's lifetime.
      if (!IsFlashPlayerInstalled())
      {
        StackPanel stackPanel = FindName("PlayPauseStackPanel") as StackPanel;
        stackPanel.Visibility = Visibility.Collapsed;

        TextBlock previewTitle = FindName("PreviewTitle") as TextBlock;
        previewTitle.Visibility = Visibility.Collapsed;

        Hyperlink hyperlink = FindName("InstallFlashPlayerHyperlink") as Hyperlink;
        hyperlink.RequestNavigate += new RequestNavigateEventHandler(installFlashPlayerHyperlink_RequestNavigate);
        return;
      }      

      flashPlayerControl = new FlashPlayerControl();

      // The player is a Windows Forms ActiveX control, so it sits in a WindowsFormsHost to live
      // inside the WPF Preview border; TabStop off keeps it out of the tab order.
      flashPlayerHost = new System.Windows.Forms.Integration.WindowsFormsHost();
      flashPlayerHost.Child = flashPlayerControl;
      flashPlayerControl.TabStop = false;

      previewBorder = FindName("Preview") as Border;
      previewBorder.Child = flashPlayerHost;

      playPauseButton = FindName("PlayPauseButton") as Button;
      resetButton = FindName("ResetButton") as Button;

      playPauseButton.Click += new RoutedEventHandler(playPauseButton_Click); 
      resetButton.Click += new RoutedEventHandler(resetButton_Click);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        if (this.flashPlayerControl != null)
        {
          this.flashPlayerControl.Dispose();
        }
      }
      this.disposed = true;
    }

    private void InitializeComponent()
    {
      Uri resourceLocater = new Uri("/ExpressionBlendAddin;component/Dialogs/ImportDialog.xaml", UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    /// <summary>
    /// The label follows the player's actual playing state, so it is refreshed after every action
    /// that can change that state.
    /// </summary>
    private void UpdatePlayPauseButtonText()
    {
      if (flashPlayerControl != null)
      {
        playPauseButton.Content = flashPlayerControl.IsPlaying() ? "Pause" : "Play";
      }
    }    

    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }    

    /// <summary>
    /// Fits the hosted player inside the preview border while keeping the movie's aspect ratio. The
    /// height factor is used if the width scaled by it still fits, otherwise the width factor is
    /// used. Example: a 550×400 movie in a 300×300 border gives scaleHeight 0.75 and scaleWidth
    /// about 0.545. Since 550×0.75 = 412.5 is not below 300, the width factor is used and the host
    /// becomes 300 by about 218.
    /// </summary>
    private void UpdateFlashControlSize()
    {
      double width = flashMovieSize.Width;
      double height = flashMovieSize.Height;
      if (flashPlayerControl != null && width != 0 && height != 0)
      {
        double availableWidth = previewBorder.ActualWidth;
        double availableHeight = previewBorder.ActualHeight;

        double scaleWidth = availableWidth / width;
        double scaleHeight = availableHeight / height;

        double scaleFactor = (width * scaleHeight < availableWidth) ? scaleHeight : scaleWidth;

        flashPlayerHost.Width = width * scaleFactor;
        flashPlayerHost.Height = height * scaleFactor;
      }
    }

    /// <summary>
    /// Detects the player by trying to create its COM class; any exception counts as not installed,
    /// and the created instance is discarded.
    /// </summary>
    private bool IsFlashPlayerInstalled()
    {
      bool result = true;

      try
      {
        new ShockwaveFlashObjects.ShockwaveFlashClass();
      }
      catch (Exception)
      {
        result = false;
      }

      return result;
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);

      // The movie is loaded at the first activation only, not again when the dialog is activated later.
      if (flashPlayerControl != null && !movieLoaded)
      {
        movieLoaded = true;
        // The player's own menu is turned off and its properties are set before the movie loads.
        flashPlayerControl.Menu = false;
        flashPlayerControl.ScaleMode = 2;
        // The ready-state handler is attached before LoadMovie so the resize on loading is not
        // missed.
        flashPlayerControl.OnReadyStateChange += new AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEventHandler(flashPlayerControl_OnReadyStateChange);
        flashPlayerControl.LoadMovie(0, swfImporter.SwfFilePath);

        UpdatePlayPauseButtonText();
      }
    }

    /// <summary>
    /// Every layout size change refits the preview; UpdateFlashControlSize does nothing while the
    /// player is absent.
    /// </summary>
    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
      base.OnRenderSizeChanged(sizeInfo);
      UpdateFlashControlSize();
    }

    /// <summary>
    /// Setters write to the importer first and then notify. Both name properties also notify
    /// InputIsValid, because that value depends on them.
    /// </summary>
    public string UserControlClassName
    {
      get
      {
        return swfImporter.UserControlClassName;
      }
      set
      {
        swfImporter.UserControlClassName = value;
        OnPropertyChanged("UserControlClassName");
        OnPropertyChanged("InputIsValid");
      }
    }

    public string TargetNamespaceName
    {
      get
      {
        return swfImporter.TargetNamespaceName;
      }
      set
      {
        swfImporter.TargetNamespaceName = value;
        OnPropertyChanged("TargetNamespaceName");
        OnPropertyChanged("InputIsValid");
      }
    }

    public string TargetFolder
    {
      get
      {
        return swfImporter.TargetFolder;
      }
      set
      {
        swfImporter.TargetFolder = value;
        OnPropertyChanged("TargetFolder");
      }
    }

    public string ImagesFolder
    {
      get
      {
        return swfImporter.ImagesFolder;
      }
      set
      {
        swfImporter.ImagesFolder = value;
        OnPropertyChanged("ImagesFolder");
      }
    }

    public string SoundsFolder
    {
      get
      {
        return swfImporter.SoundsFolder;
      }
      set
      {
        swfImporter.SoundsFolder = value;
        OnPropertyChanged("SoundsFolder");
      }
    }

    /// <summary>
    /// Unlike the other options, this one is stored in the user-scoped Settings rather than on the
    /// importer.
    /// </summary>
    public bool CreateLauncher
    {
      get
      {
        return Settings.Default.CreateLauncher;
      }
      set
      {
        Settings.Default.CreateLauncher = value;
        OnPropertyChanged("CreateLauncher");
      }
    }

    /// <summary>
    /// Visible only when the target project has a startup item.
    /// </summary>
    public Visibility CreateLauncherCheckBoxVisibility
    {
      get
      {
        if (swfImporter.TargetProject.StartupItem != null)
        {
          return Visibility.Visible;
        }
        else
        {
          return Visibility.Collapsed;
        }
      }
    }

    /// <summary>
    /// True only when both the class name and the namespace pass the project item name check; it is
    /// recomputed on every read.
    /// </summary>
    public bool InputIsValid
    {
      get
      {
        return
          ProjectItemNameValidator.ValidateName(swfImporter.TargetProject, UserControlClassName) &&
          ProjectItemNameValidator.ValidateName(swfImporter.TargetProject, TargetNamespaceName);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Rewinds to frame 0 and resumes only if the movie was playing, so a paused movie stays paused
    /// at the start.
    /// </summary>
    private void resetButton_Click(object sender, RoutedEventArgs e)
    {
      if (flashPlayerControl != null)
      {
        bool isPlaying = flashPlayerControl.IsPlaying();
        flashPlayerControl.GotoFrame(0);

        if (isPlaying)
        {
          flashPlayerControl.Play();
        }

        UpdatePlayPauseButtonText();
      }
    }

    /// <summary>
    /// Toggles based on the player's current state rather than on a stored flag.
    /// </summary>
    private void playPauseButton_Click(object sender, RoutedEventArgs e)
    {
      if (flashPlayerControl != null)
      {
        if (flashPlayerControl.IsPlaying())
        {
          flashPlayerControl.StopPlay();
        }
        else
        {
          flashPlayerControl.Play();
        }

        UpdatePlayPauseButtonText();
      }
    }

    /// <summary>
    /// Besides OnRenderSizeChanged, this is the other trigger for refitting the preview, reached
    /// when the player reports the ready state tested below.
    /// </summary>
    private void flashPlayerControl_OnReadyStateChange(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEvent e)
    {
      if (e.newState == 4)
      {
        UpdateFlashControlSize();
      }
    }

    private void installFlashPlayerHyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // Marking the event handled keeps WPF from also navigating after iexplore.exe has been
      // started with the link's address.
      Process.Start(new ProcessStartInfo("iexplore.exe", e.Uri.AbsoluteUri));
      e.Handled = true;      
    }
  }
}
