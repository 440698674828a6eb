// Stand-in for the host program's (Expression Blend's) project and document API: only the types and
// members that the add-in calls. The host implements the interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Versioning;
using Microsoft.Expression.Framework.Documents;

namespace Microsoft.Expression.Framework.Documents
{
    public interface IDocumentType
    {
    }

    public interface IDocumentTypeManager
    {
        IDictionary<string, IDocumentType> DocumentTypes { get; }
    }

    /// <summary>A file or folder by its full path.</summary>
    public class DocumentReference
    {
        private DocumentReference(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public static DocumentReference Create(string path)
        {
            return new DocumentReference(path);
        }
    }
}

namespace Microsoft.Expression.Project
{
    public static class DocumentTypeNamesHelper
    {
        public const string Assembly = "Assembly";
        public const string Image = "Image";
        public const string SilverlightAndWpfMedia = "SilverlightAndWpfMedia";
        public const string Xaml = "Xaml";
        public const string Xml = "Xml";
    }

    [Flags]
    public enum CreationOptions
    {
        None = 0,
        OverwriteExistingCopy = 1,
        IgnoreLocalName = 2
    }

    public class BuildTaskInfo
    {
        public BuildTaskInfo(string buildTask, IDictionary<string, string> metadata)
        {
            BuildTask = buildTask;
            Metadata = metadata;
        }

        public string BuildTask { get; private set; }
        public IDictionary<string, string> Metadata { get; private set; }
    }

    /// <summary>What the host needs to copy a file into a project folder.</summary>
    public class DocumentCreationInfo
    {
        public IDocumentType DocumentType { get; set; }
        public string SourcePath { get; set; }
        public string TargetFolder { get; set; }
        public CreationOptions CreationOptions { get; set; }
        public BuildTaskInfo BuildTaskInfo { get; set; }
    }

    public interface IProjectType
    {
    }

    public interface IProjectAssembly
    {
    }

    public interface IProjectAssemblyCollection
    {
        IProjectAssembly Find(string name);
    }

    public interface IProjectItem
    {
        bool IsDirectory { get; }
        string ProjectRelativeDocumentReference { get; }
        IProjectItem CodeBehindItem { get; }
    }

    /// <summary>A project item as an MSBuild item: its build action and metadata.</summary>
    public interface IMSBuildItem
    {
        string Name { get; set; }
        void SetMetadata(string name, string value);
    }

    public interface IProject
    {
        string Name { get; }
        string DefaultNamespaceName { get; }
        string TemplateProjectType { get; }
        FrameworkName TargetFramework { get; }
        IProjectType ProjectType { get; }
        DocumentReference ProjectRoot { get; }
        IProjectItem StartupItem { get; set; }
        IProjectAssemblyCollection ReferencedAssemblies { get; }
        IProjectItem AddItem(DocumentCreationInfo creationInfo);
        IProjectItem FindItem(DocumentReference documentReference);
    }

    public interface IItemSelectionSet
    {
        IEnumerable<IProject> SelectedProjects { get; }
        IEnumerable<object> Selection { get; }
    }

    public interface IProjectManager
    {
        IItemSelectionSet ItemSelectionSet { get; }
    }
}

namespace Microsoft.Expression.Project.UserInterface
{
    /// <summary>Checks names of new project items: not empty, and valid in a file name.</summary>
    public class ProjectItemNameValidator
    {
        private readonly IProject project;

        public ProjectItemNameValidator(IProject project)
        {
            this.project = project;
        }

        public bool Validate(string name)
        {
            return ValidateName(project, name);
        }

        public static bool ValidateName(IProject project, string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}

namespace Microsoft.Expression.DesignSurface.Project
{
    public class SilverlightProjectType : Microsoft.Expression.Project.IProjectType
    {
    }
}
