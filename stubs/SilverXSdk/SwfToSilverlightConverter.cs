// Stand-in for the vendor's SWF-to-XAML converter. It writes the project skeleton that the callers
// read, computed from the settings and the movie header; it does not extract shapes, images,
// sounds or the timeline.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using SilverXSdk.Flash;
using SilverXSdk.IO;

namespace SilverXSdk
{
    /// <summary>Kinds of output; the converter's settings dialog lists them in this order.</summary>
    public enum ConversionOutputType
    {
        Silverlight3,
        Silverlight4,
        Silverlight5,
        Wpf35,
        Wpf4,
        WindowsPhone7,
        Library
    }

    public enum Platform
    {
        Silverlight,
        Wpf,
        WindowsPhone
    }

    public class ConversionSettings
    {
        public ConversionOutputType OutputType { get; set; }
        public bool DoNotDeleteSilverXLauncher { get; set; }
        public string NamespaceName { get; set; }
        public string MainControlClassName { get; set; }
        public string ImageFolder { get; set; }
        public string SoundFolder { get; set; }
        public string XamlFolder { get; set; }
        public string ProjectName { get; set; }
        public string SwfFileName { get; set; }
        public byte[] SwfFileData { get; set; }

        public Platform OutputPlatform
        {
            get
            {
                switch (OutputType)
                {
                    case ConversionOutputType.Wpf35:
                    case ConversionOutputType.Wpf4:
                        return Platform.Wpf;
                    case ConversionOutputType.WindowsPhone7:
                        return Platform.WindowsPhone;
                    default:
                        return Platform.Silverlight;
                }
            }
        }
    }

    public class ConversionResult
    {
        /// <summary>Relative to the storage root; null unless the output type is Library.</summary>
        public string PreviewFlashHtmlFileName { get; internal set; }
        public string PreviewSilverlightHtmlFileName { get; internal set; }
        public SwfMovie SourceSwfMovie { get; internal set; }
    }

    public class ConversionProgressEventArgs : EventArgs
    {
        public ConversionProgressEventArgs(double progress) { Progress = progress; }
        public double Progress { get; private set; }
    }

    public class ConversionCompletedEventArgs : EventArgs
    {
        public ConversionCompletedEventArgs(ConversionResult result) { ConversionResult = result; }
        public ConversionResult ConversionResult { get; private set; }
    }

    public delegate void ConversionProgressEventHandler(object sender, ConversionProgressEventArgs e);
    public delegate void ConversionCompletedEventHandler(object sender, ConversionCompletedEventArgs e);

    public class SwfToSilverlightConverter
    {
        /// <summary>When set, the events are posted to it; otherwise they are raised on the worker thread.</summary>
        public static SynchronizationContext CurrentSynchronizationContext { get; set; }

        private readonly ConversionSettings settings = new ConversionSettings();

        public ConversionSettings Settings
        {
            get { return settings; }
        }

        public FileSystemStorage OuputStorage { get; set; }

        public event ConversionProgressEventHandler ConversionProgress;
        public event ConversionCompletedEventHandler ConversionCompleted;

        /// <summary>
        /// Reads the movie header here, so a file that is no movie throws to the caller, then writes
        /// the project on a worker thread.
        /// </summary>
        public void StartAsyncConversion()
        {
            SwfMovie movie = SwfMovie.FromStream(new MemoryStream(settings.SwfFileData), true);
            FileSystemStorage storage = OuputStorage;
            SynchronizationContext context = CurrentSynchronizationContext;
            ThreadPool.QueueUserWorkItem(state => Convert(movie, storage, context));
        }

        private void Convert(SwfMovie movie, FileSystemStorage storage, SynchronizationContext context)
        {
            string className = settings.MainControlClassName;
            string fullName = settings.NamespaceName + "." + className;
            string width = movie.Width.ToString(CultureInfo.InvariantCulture);
            string height = movie.Height.ToString(CultureInfo.InvariantCulture);
            double seconds = movie.FrameRate > 0 ? movie.FrameCount / movie.FrameRate : 0;
            var result = new ConversionResult { SourceSwfMovie = movie };

            storage.WriteText(Path.Combine(settings.ProjectName, className + ".xaml"),
                "<UserControl x:Class=\"" + fullName + "\"\n" +
                "    xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\n" +
                "    xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" Width=\"" + width + "\" Height=\"" + height + "\">\n" +
                "  <Canvas x:Name=\"RootCanvas\" Width=\"" + width + "\" Height=\"" + height + "\">\n" +
                "    <Canvas.Resources>\n" +
                "      <Storyboard x:Key=\"RootStoryboard\" Duration=\"" + TimeSpan.FromSeconds(seconds) + "\" />\n" +
                "    </Canvas.Resources>\n" +
                "  </Canvas>\n" +
                "</UserControl>\n");
            Raise(context, () => OnProgress(0.5));

            storage.WriteText(Path.Combine(settings.ProjectName, className + ".xaml.cs"),
                "namespace " + settings.NamespaceName + "\n{\n" +
                "    public partial class " + className + " : System.Windows.Controls.UserControl\n    {\n" +
                "        public " + className + "()\n        {\n" +
                "            InitializeComponent();\n" +
                "            SilverXFlashSdk.SilverXApplication.Run(this);\n" +
                "        }\n    }\n}\n");

            // The runtime library that the generated code calls, when it sits beside this assembly.
            string sdk = Path.Combine(Path.GetDirectoryName(typeof(SwfToSilverlightConverter).Assembly.Location), "SilverXFlashSdk.dll");
            if (File.Exists(sdk))
            {
                storage.WriteFile(Path.Combine(settings.ProjectName, "References", "SilverXFlashSdk.dll"), File.ReadAllBytes(sdk));
            }

            if (settings.DoNotDeleteSilverXLauncher)
            {
                WriteLauncher(storage);
            }

            if (settings.OutputType == ConversionOutputType.Library)
            {
                string movieFile = Path.GetFileName(settings.SwfFileName);
                storage.WriteFile(Path.Combine("Preview", movieFile), settings.SwfFileData);
                result.PreviewFlashHtmlFileName = Path.Combine("Preview", "PreviewFlash.html");
                storage.WriteText(result.PreviewFlashHtmlFileName, PreviewPage(
                    "<embed src=\"" + movieFile + "\" type=\"application/x-shockwave-flash\" width=\"" + width + "\" height=\"" + height + "\" />"));
                result.PreviewSilverlightHtmlFileName = Path.Combine("Preview", "PreviewSilverlight.html");
                storage.WriteText(result.PreviewSilverlightHtmlFileName, PreviewPage(
                    "<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"" + width + "\" height=\"" + height + "\">" +
                    "<param name=\"source\" value=\"../" + settings.ProjectName + "/Bin/" + settings.ProjectName + ".xap\" /></object>"));
            }

            Raise(context, () => OnProgress(1.0));
            Raise(context, () =>
            {
                if (ConversionCompleted != null) ConversionCompleted(this, new ConversionCompletedEventArgs(result));
            });
        }

        private static string PreviewPage(string body)
        {
            return "<html><body style=\"margin:0\">" + body + "</body></html>\n";
        }

        private void WriteLauncher(FileSystemStorage storage)
        {
            storage.WriteText(Path.Combine("SilverXLauncher", "Launcher.xaml"),
                "<UserControl x:Class=\"SilverXLauncher.Launcher\"\n" +
                "    xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\n" +
                "    xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">\n" +
                "  <Grid x:Name=\"LayoutRoot\" />\n" +
                "</UserControl>\n");
            // The launcher shows the first control listed in SilverXLauncher/Controls.xml.
            storage.WriteText(Path.Combine("SilverXLauncher", "Launcher.xaml.cs"),
                "using System;\nusing System.Linq;\nusing System.Windows;\nusing System.Xml.Linq;\n\n" +
                "namespace SilverXLauncher\n{\n" +
                "    public partial class Launcher : System.Windows.Controls.UserControl\n    {\n" +
                "        public Launcher()\n        {\n" +
                "            InitializeComponent();\n" +
                "            var controls = XDocument.Load(\"SilverXLauncher/Controls.xml\").Root.Elements(\"UserControl\");\n" +
                "            var first = controls.FirstOrDefault();\n" +
                "            if (first != null)\n            {\n" +
                "                var type = GetType().Assembly.GetType(first.Attribute(\"Namespace\").Value + \".\" + first.Attribute(\"Name\").Value);\n" +
                "                LayoutRoot.Children.Add((UIElement)Activator.CreateInstance(type));\n" +
                "            }\n        }\n    }\n}\n");
        }

        private void OnProgress(double progress)
        {
            if (ConversionProgress != null) ConversionProgress(this, new ConversionProgressEventArgs(progress));
        }

        private static void Raise(SynchronizationContext context, Action raise)
        {
            if (context != null)
            {
                context.Post(state => raise(), null);
            }
            else
            {
                raise();
            }
        }
    }
}
