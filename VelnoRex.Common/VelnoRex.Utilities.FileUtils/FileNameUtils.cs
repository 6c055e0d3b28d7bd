using System.IO;

namespace VelnoRex.Utilities.FileUtils
{
    public static class FileNameUtils
    {
        /// <summary>
        /// A free temporary name beside the file: the file name with ".tmp" (and an index when taken).
        /// </summary>
        public static string GetFileTempName(string fullPath)
        {
            var name = fullPath + ".tmp";
            for (var i = 1; File.Exists(name); i++)
            {
                name = fullPath + "." + i + ".tmp";
            }

            return name;
        }
    }
}
