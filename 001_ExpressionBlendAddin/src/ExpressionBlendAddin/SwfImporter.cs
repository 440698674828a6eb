/*
 * Converts an SWF file into XAML, images and sounds and adds the result to the selected C#
 * project. The constructor picks the target project and derives a default class name, folder and
 * namespace, which callers may change through the properties before StartImport. StartImport
 * copies those values into the converter settings and starts an asynchronous conversion into a new
 * temporary directory. On completion, AddResultToProject runs through the UI dispatcher: it adds
 * the SDK reference and the converted files, registers the control with the launcher if asked,
 * deletes the temporary directory and raises Completed. Converter progress is relayed through the
 * Progress event as it arrives.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Expression.Extensibility;
using Microsoft.Expression.Project;
using SilverXSdk;
using Microsoft.Expression.Framework.Documents;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Expression.DesignSurface.Project;
using System.Windows;
using System.Windows.Threading;

namespace ExpressionBlendAddin
{
    /// <summary>
    /// Signature of the Progress event, which carries the converter's progress value unchanged.
    /// </summary>
    internal delegate void SwfImportProgressEventHandler(object sender, SwfImportProgressEventArgs e);

    internal class SwfImporter
    {
        IServices services;

        IDocumentTypeManager documentTypeManager;
        SwfToSilverlightConverter swfToSilverlightConverter;

        /// <summary>
        /// Chosen once in the constructor from the project selection, and used both to derive
        /// defaults and as the destination of every added file.
        /// </summary>
        IProject currentProjectToImportInto;

        string swfFilePath;
        string userControlClassName;
        string targetNamespaceName;
        string targetFolder;
        string imagesFolder;
        string soundsFolder;

        /// <summary>
        /// Set only in StartImport, so AddResultToProject and the launcher registration depend on
        /// StartImport having run first.
        /// </summary>
        string outputDirectory;

        public event SwfImportProgressEventHandler Progress;
        public event EventHandler Completed;

        public SwfImporter(IServices services, string swfFilePath)
        {
            this.services = services;
            this.swfFilePath = swfFilePath;

            documentTypeManager = services.GetService(typeof(IDocumentTypeManager)) as IDocumentTypeManager;
            // Resolved before the defaults below, because the default namespace is built from this
            // project's DefaultNamespaceName.
            currentProjectToImportInto = GetProjectToImportInto(services);

            swfToSilverlightConverter = new SwfToSilverlightConverter();
            swfToSilverlightConverter.ConversionCompleted += new ConversionCompletedEventHandler(swfToSilverlightConverter_ConversionCompleted);
            swfToSilverlightConverter.ConversionProgress += new ConversionProgressEventHandler(swfToSilverlightConverter_ConversionProgress);

            // Default values
            var selectedDirectory = GetSelectedDirectory();
            userControlClassName = this.GetUserControlClassName(swfFilePath);
            targetFolder = selectedDirectory != null ? selectedDirectory : userControlClassName;
            // Path separators become dots, so with DefaultNamespaceName "MyApp" and folder
            // "Assets\Anim" the namespace is "MyApp.Assets.Anim"; with no selected folder and file
            // "intro.swf" it is "MyApp.Intro".
            targetNamespaceName = currentProjectToImportInto.DefaultNamespaceName + "." + targetFolder.Replace('\\', '.').Replace('/', '.');
            // Images and Sounds are subfolders of the target folder, for example
            // "Assets\Anim\Images".
            imagesFolder = targetFolder + "\\Images";
            soundsFolder = targetFolder + "\\Sounds";
        }

        public void StartImport()
        {
            // Set target platform
            if (currentProjectToImportInto.TargetFramework.FullName == "Silverlight,Version=v4.0")
            {
                swfToSilverlightConverter.Settings.OutputType = ConversionOutputType.Silverlight4;
            }
            else if (currentProjectToImportInto.TargetFramework.FullName == ".NETFramework,Version=v4.0,Profile=Client")
            {
                swfToSilverlightConverter.Settings.OutputType = ConversionOutputType.Wpf4;
            }
            else if (currentProjectToImportInto.TargetFramework.FullName == "Silverlight,Version=v4.0,Profile=WindowsPhone")
            {
                swfToSilverlightConverter.Settings.OutputType = ConversionOutputType.WindowsPhone7;
            }

            // Set target settings
            swfToSilverlightConverter.Settings.DoNotDeleteSilverXLauncher = HaveExecutableSilverlightProject && Settings.Default.CreateLauncher;
            // The property values are copied here, so changes made after StartImport do not reach
            // the converter, although AddResultToProject still reads the folder fields for
            // destinations.
            swfToSilverlightConverter.Settings.NamespaceName = targetNamespaceName;
            swfToSilverlightConverter.Settings.MainControlClassName = userControlClassName;
            swfToSilverlightConverter.Settings.ImageFolder = imagesFolder;
            swfToSilverlightConverter.Settings.SoundFolder = soundsFolder;
            swfToSilverlightConverter.Settings.ProjectName = currentProjectToImportInto.Name;
            swfToSilverlightConverter.Settings.XamlFolder = targetFolder;
            swfToSilverlightConverter.Settings.SwfFileName = swfFilePath;
            swfToSilverlightConverter.Settings.SwfFileData = File.ReadAllBytes(swfFilePath);

            // A uniquely named temporary file is created, deleted, and its path reused as a new
            // empty directory, which keeps each import's output apart.
            outputDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetTempFileName());
            File.Delete(outputDirectory);
            Directory.CreateDirectory(outputDirectory);
            swfToSilverlightConverter.OuputStorage = new SilverXSdk.IO.FileSystemStorage(outputDirectory);

            // Returns without waiting for the result; the result arrives through
            // ConversionCompleted, which may fire on another thread.
            swfToSilverlightConverter.StartAsyncConversion();
        }

        /// <summary>
        /// Static so it can be called before an importer exists; it returns null unless exactly one
        /// project is selected and that project is of type "Visual C#".
        /// </summary>
        public static IProject GetProjectToImportInto(IServices services)
        {
            var projectManager = services.GetService(typeof(IProjectManager)) as IProjectManager;

            // Initial state: Nothing selected or selected project is not a csharp project.
            // The new file needs a project to be registered one. We cannot create a new 
            // asset in the current project browsing folder, cause the folder can contains more than one project file.
            // So we cannot guess to witch project the file shoud be added.
            // If you select many project files we cannot guess to witch project the swf file should be added.
            if (projectManager.ItemSelectionSet != null 
                && projectManager.ItemSelectionSet.SelectedProjects != null 
                && projectManager.ItemSelectionSet.SelectedProjects.Count() == 1)
            {
                var selectedProject = projectManager.ItemSelectionSet.SelectedProjects.ElementAt(0);

                if (selectedProject.TemplateProjectType == "Visual C#")
                {
                    return selectedProject;
                }
            }

            return null;
        }

        public Size ReadSwfFrameSize()
        {
            // The whole file is read into a read-only memory stream, so only the frame header is
            // used and the file is not kept open while parsing.
            using (var swfStream = new MemoryStream(File.ReadAllBytes(swfFilePath), false))
            {
                var swfMovie = SilverXSdk.Flash.SwfMovie.FromStream(swfStream, true);
                return new Size(swfMovie.Width, swfMovie.Height);
            }
        }

        public string SwfFileName
        {
            get { return Path.GetFileName(swfFilePath); }
        }

        public string SwfFilePath
        {
            get { return swfFilePath; }
        }

        public IProject TargetProject
        {
            get { return currentProjectToImportInto; }
        }

        public string UserControlClassName
        {
            get { return userControlClassName; }
            set { userControlClassName = value; }
        }

        public string TargetNamespaceName
        {
            get { return targetNamespaceName; }
            set { targetNamespaceName = value; }
        }

        public string TargetFolder
        {
            get { return targetFolder; }
            set { targetFolder = value; }
        }

        public string ImagesFolder
        {
            get { return imagesFolder; }
            set { imagesFolder = value; }
        }

        public string SoundsFolder
        {
            get { return soundsFolder; }
            set { soundsFolder = value; }
        }

        /// <summary>
        /// True only for a Silverlight project that already has a startup item; StartImport uses it
        /// to decide whether to keep the launcher.
        /// </summary>
        public bool HaveExecutableSilverlightProject
        {
            get {
                return this.currentProjectToImportInto.ProjectType is SilverlightProjectType
                    && this.currentProjectToImportInto.StartupItem != null;
                }
        }

        private void swfToSilverlightConverter_ConversionProgress(object sender, ConversionProgressEventArgs e)
        {
            // The event is copied into a new importer argument with the same value, so listeners
            // see the converter's progress as it is.
            if (Progress != null)
            {
                this.Progress(this, new SwfImportProgressEventArgs(e.Progress));
            }
        }

        private void swfToSilverlightConverter_ConversionCompleted(object sender, ConversionCompletedEventArgs e)
        {
            // The conversion may complete outside the UI thread, so the result
            // is added to the project through the application dispatcher.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => AddResultToProject()));
        }

        /// <summary>
        /// Capitalises the first character and prefixes "_" when that character is a digit, because
        /// a class name cannot start with one: "intro.swf" gives "Intro" and "3dscene.swf" gives
        /// "_3dscene".
        /// </summary>
        private string GetUserControlClassName(string swfFileName)
        {
            var fileShortName = Path.GetFileNameWithoutExtension(swfFileName);
            fileShortName = char.ToUpper(fileShortName[0]) + fileShortName.Substring(1);

            if (char.IsDigit(fileShortName[0]))
            {
                fileShortName = "_" + fileShortName;
            }

            return fileShortName;
        }

        private string GetSelectedDirectory()
        {
            // returns a directory selected in the browser when
            // just one folder selected and nothig else. 
            // null otherways.
            var projectManager = services.GetService(typeof(IProjectManager)) as IProjectManager;

            // Any selection other than exactly one item, or one item that is not a project folder,
            // gives null, and the class name is then used as the folder.
            if (projectManager.ItemSelectionSet != null 
                && projectManager.ItemSelectionSet.Selection.Count() == 1)
            {
                var selectedItem = projectManager.ItemSelectionSet.Selection.ElementAt(0);

                if (selectedItem is IProjectItem)
                {
                    var selectedProjectItem = selectedItem as IProjectItem;

                    if (selectedProjectItem.IsDirectory)
                    {
                        // Remove first "\"; the namespace is made from this folder path
                        return selectedProjectItem.ProjectRelativeDocumentReference.Substring(1);
                    }
                }
            }

            return null;
        }

        private void AddResultToProject()
        {
            // The converter writes into a subfolder named after the project, and every source path
            // below starts from it.
            var outputProjectPath = Path.Combine(outputDirectory, swfToSilverlightConverter.Settings.ProjectName);

            // Add reference to dll if we don't have it
            var silverXSdkRef = currentProjectToImportInto.ReferencedAssemblies.Find("SilverXFlashSdk");

            if (silverXSdkRef == null)
            {
                var dllPath = @"References\SilverXFlashSdk.dll";
                var dllDocumentCreationInfo = new DocumentCreationInfo
                {
                    DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.Assembly],
                    SourcePath = Path.Combine(outputProjectPath, dllPath),
                    TargetFolder = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, "References"),
                    CreationOptions = CreationOptions.OverwriteExistingCopy | CreationOptions.IgnoreLocalName
                };

                currentProjectToImportInto.AddItem(dllDocumentCreationInfo);
            }

            // Add xaml file
            var mainControlXamlFileName = swfToSilverlightConverter.Settings.MainControlClassName + ".xaml";
            var sourceUserControlPath = Path.Combine(outputProjectPath, mainControlXamlFileName);
            // The main control is added through AddPageItemToCurrentProject so that it and its
            // code-behind get the build settings needed to compile.
            AddPageItemToCurrentProject(sourceUserControlPath, targetFolder);
            
            // Add images
            var sourceImagesPath = Path.Combine(outputProjectPath, swfToSilverlightConverter.Settings.ImageFolder);

            // Each asset folder is checked because the converter may produce no images, sounds or
            // extra XAML, and then that step is skipped.
            if (Directory.Exists(sourceImagesPath))
            {
                var allImagesPath = Directory.GetFiles(sourceImagesPath, "*.*");

                for (int i = 0; i < allImagesPath.Length; i++)
                {
                    var imageCreationInfo = new DocumentCreationInfo
                    {
                        DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.Image],
                        SourcePath = allImagesPath[i],
                        TargetFolder = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, imagesFolder),
                        CreationOptions = CreationOptions.OverwriteExistingCopy
                    };

                    currentProjectToImportInto.AddItem(imageCreationInfo);
                }
            }

            // Add sounds
            var sourceSoundsPath = Path.Combine(outputProjectPath, swfToSilverlightConverter.Settings.SoundFolder);

            if (Directory.Exists(sourceSoundsPath))
            {
                var allSoundsPath = Directory.GetFiles(sourceSoundsPath, "*.*");

                for (int i = 0; i < allSoundsPath.Length; i++)
                {
                    var soundCreationInfo = new DocumentCreationInfo
                    {
                        DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.SilverlightAndWpfMedia],
                        SourcePath = allSoundsPath[i],
                        TargetFolder = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, soundsFolder),
                        CreationOptions = CreationOptions.OverwriteExistingCopy
                    };

                    var addedSoundFile = currentProjectToImportInto.AddItem(soundCreationInfo);

                    // Set Resource build type for xap as sound become content!
                    if (swfToSilverlightConverter.Settings.OutputPlatform == Platform.Silverlight)
                    {
                        var soundFileToken = addedSoundFile as IMSBuildItem;
                        soundFileToken.Name = "Resource";
                    }
                }
            }

            // Add all xaml files
            var xamlFolderPath = System.IO.Path.Combine(outputProjectPath, swfToSilverlightConverter.Settings.XamlFolder);

            if (Directory.Exists(xamlFolderPath))
            {
                // Only files ending in .xaml in the converted XAML folder are added, all as plain
                // XAML items without the Page build settings of the main control.
                var allXamlsInFolder = Directory.GetFiles(xamlFolderPath, "*.xaml");

                for (int i = 0; i < allXamlsInFolder.Length; i++)
                {
                    var xamlCreationInfo = new DocumentCreationInfo
                    {
                        DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.Xaml],
                        SourcePath = allXamlsInFolder[i],
                        TargetFolder = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, targetFolder),
                        CreationOptions = CreationOptions.OverwriteExistingCopy
                    };

                    currentProjectToImportInto.AddItem(xamlCreationInfo);
                }
            }

            // Register the result in SilverXLauncher if necessary
            if (swfToSilverlightConverter.Settings.DoNotDeleteSilverXLauncher == true)
            {
                RegisterResultInSilverXLauncher();
            }

            // Deleted recursively once every file has been copied into the project; Completed is
            // raised only after this.
            Directory.Delete(outputDirectory, true);

            // Fire completed event
            if (Completed != null)
            {
                Completed(this, new System.EventArgs());
            }
        }

        private void RegisterResultInSilverXLauncher()
        {
            // If first create the SilverXLauncher and register it to the project
            var launcherXamlRelPath = "SilverXLauncher\\Launcher.xaml";
            var launcherXamlPath = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, launcherXamlRelPath);
            // The launcher page and App.xaml.cs are changed only when the project does not already
            // contain Launcher.xaml, so this set-up runs once per project.
            var existing = currentProjectToImportInto.FindItem(DocumentReference.Create(launcherXamlPath));

            if (existing == null)
            {
                var sourceUserControlPath = Path.Combine(outputDirectory, launcherXamlRelPath);
                var targetFolder = "SilverXLauncher";
                // The added launcher page becomes the project's startup item.
                currentProjectToImportInto.StartupItem = this.AddPageItemToCurrentProject(sourceUserControlPath, targetFolder);

                // Set MainPage to SilverXLauncherMainPage in App.xaml.cs
                var pathToAppXamlCs = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, "App.xaml.cs");
                var appXamlCsText = File.ReadAllText(pathToAppXamlCs, System.Text.Encoding.UTF8);
                // Every occurrence of the text MainPage in App.xaml.cs is replaced, so the
                // application starts with the launcher page.
                appXamlCsText = appXamlCsText.Replace("MainPage", "SilverXLauncher.Launcher");
                File.WriteAllText(pathToAppXamlCs, appXamlCsText, System.Text.Encoding.UTF8);
            }

            // Registry xaml and namespae to SilverXLauncher
            var silverXLauncherControlsXmlRelPath = "SilverXLauncher\\Controls.xml";
            var silverXLauncherControlsXmlPath = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, silverXLauncherControlsXmlRelPath);
            // Controls.xml lists every control registered with the launcher and is started fresh
            // only if the project has no such item.
            XDocument doc = null;

            // If document not exists create it.
            if (currentProjectToImportInto.FindItem(DocumentReference.Create(silverXLauncherControlsXmlPath)) == null)
            {
                doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("UserControls"));
            }
            else
            {
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(silverXLauncherControlsXmlPath, readerSettings))
                {
                    doc = XDocument.Load(reader);
                }
            }

            // One entry is appended on every import, for example Name "Intro" and Namespace
            // "MyApp.Intro"; existing entries are not checked, so importing the same control twice
            // lists it twice.
            var newUserControlEntry = new XElement("UserControl",
                                                   new XAttribute("Name", swfToSilverlightConverter.Settings.MainControlClassName),
                                                   new XAttribute("Namespace", swfToSilverlightConverter.Settings.NamespaceName));
            doc.Element("UserControls").Add(newUserControlEntry);
            // The file is written to disk before being added as a project item, because the item's
            // source path is this saved file.
            doc.Save(silverXLauncherControlsXmlPath);

            if (currentProjectToImportInto.FindItem(DocumentReference.Create(silverXLauncherControlsXmlPath)) == null)
            {
                var createInfo = new DocumentCreationInfo()
                {
                    DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.Xml],
                    SourcePath = silverXLauncherControlsXmlPath,
                    TargetFolder = System.IO.Path.Combine(currentProjectToImportInto.ProjectRoot.Path, "SilverXLauncher"),
                    CreationOptions = CreationOptions.OverwriteExistingCopy
                };

                currentProjectToImportInto.AddItem(createInfo);
            }
        }

        /// <summary>
        /// Adds a XAML file with the Page build action and designer metadata, and gives its
        /// code-behind the Compile build action with cleared metadata, so the pair builds as one
        /// control; the added item is returned so the caller can make it the startup item.
        /// </summary>
        private IProjectItem AddPageItemToCurrentProject(string sourceXamlPath, string targetFolder)
        {
            var targetImportFolder = Path.Combine(currentProjectToImportInto.ProjectRoot.Path, targetFolder);

            // Page    
            var xamlFileCreationInfo = new DocumentCreationInfo
            {
                DocumentType = documentTypeManager.DocumentTypes[DocumentTypeNamesHelper.Xaml],
                SourcePath = sourceXamlPath,
                TargetFolder = targetImportFolder,
                CreationOptions = CreationOptions.OverwriteExistingCopy,
                BuildTaskInfo = new BuildTaskInfo("Page", new Dictionary<string, string>())
            };

            var addedXamlProjectItem = currentProjectToImportInto.AddItem(xamlFileCreationInfo);
            var xamlFileToken = addedXamlProjectItem as IMSBuildItem;
            xamlFileToken.Name = "Page";
            xamlFileToken.SetMetadata("SubType", "Designer");
            xamlFileToken.SetMetadata("Generator", "MSBuild:Compile");

            var xamlCsFileToken = addedXamlProjectItem.CodeBehindItem as IMSBuildItem;
            xamlCsFileToken.Name = "Compile";
            xamlCsFileToken.SetMetadata("SubType", "");
            xamlCsFileToken.SetMetadata("Generator", "");

            return addedXamlProjectItem;
        }
    }
}
