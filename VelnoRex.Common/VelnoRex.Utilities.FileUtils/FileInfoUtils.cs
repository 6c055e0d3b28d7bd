using System;
using System.IO;

namespace VelnoRex.Utilities.FileUtils
{
    public static class FileInfoUtils
    {
        public static DateTime GetLastWriteTime(string path) => File.GetLastWriteTime(path);

        public static DateTime GetCreationTime(string path) => File.GetCreationTime(path);

        public static void SetLastWriteTime(string path, DateTime time) => File.SetLastWriteTime(path, time);

        public static void SetCreationTime(string path, DateTime time) => File.SetCreationTime(path, time);
    }
}
