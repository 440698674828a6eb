// Stand-in for the vendor's converter library: the folder the converter writes into.
using System.IO;

namespace SilverXSdk.IO
{
    public class FileSystemStorage
    {
        private readonly string root;

        public FileSystemStorage(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        /// <summary>Writes a file under the root by its relative path, creating its folders.</summary>
        public void WriteFile(string relativePath, byte[] data)
        {
            string path = Path.Combine(root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        public void WriteText(string relativePath, string text)
        {
            WriteFile(relativePath, System.Text.Encoding.UTF8.GetBytes(text));
        }
    }
}
