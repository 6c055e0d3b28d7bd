using System.IO;
using System.Linq;

namespace VelnoRex.Utilities
{
    public static class StringUtils
    {
        /// <summary>
        /// Replaces the characters a file name may not hold with underscores. Folder separators stay,
        /// so a name may carry sub-folders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            var invalid = Path.GetInvalidFileNameChars().Where(c => c != '\\' && c != '/').ToArray();
            return new string(fileName.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
