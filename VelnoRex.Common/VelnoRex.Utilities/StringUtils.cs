namespace VelnoRex.Utilities
{
    public static class StringUtils
    {
        /// <summary>
        /// Replaces the characters a Windows file name cannot hold with '_'; folder separators stay, so the name may
        /// carry sub-folders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            foreach (var c in "<>:\"|?*")
            {
                fileName = fileName.Replace(c, '_');
            }

            return fileName.Trim();
        }
    }
}
