using System.IO;

namespace Shared.IO
{
    /// <summary>
    /// Files of the app, kept under Application.RootPath.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// The full path of the image under Application.RootPath, or null when there is no such file.
        /// </summary>
        public static string GetImageFilePath(string imagePath)
        {
            string filePath = Application.RootPath + imagePath;
            return File.Exists(filePath) ? filePath : null;
        }

        public static void WriteFileByInputStream(string filePath, Stream stream)
        {
            string fullPath = Application.RootPath + filePath;
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            using (var file = File.Create(fullPath))
            {
                stream.CopyTo(file);
            }
        }
    }
}
