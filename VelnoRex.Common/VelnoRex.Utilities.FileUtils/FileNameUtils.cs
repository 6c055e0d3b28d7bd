using System;
using System.IO;

namespace VelnoRex.Utilities.FileUtils
{
    public static class FileNameUtils
    {
        /// <summary>
        /// A free temporary file name beside the given file.
        /// </summary>
        public static string GetFileTempName(string fullPath)
        {
            return Path.Combine(Path.GetDirectoryName(fullPath) ?? "", Path.GetFileName(fullPath) + "." + Guid.NewGuid().ToString("N") + ".tmp");
        }
    }
}
