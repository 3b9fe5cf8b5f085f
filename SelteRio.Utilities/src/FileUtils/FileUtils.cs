/*
 * Thin wrappers over System.IO.File timestamp calls, plus a rule for naming a temporary file next
 * to another.
 */
using System;
using System.IO;

namespace SelteRio.Utilities.FileUtils
{
    public static class FileNameUtils
    {
        /// <summary>
        /// A temporary file name beside the given file.
        /// </summary>
        public static string GetFileTempName(string fullPath)
        {
            // Appends to the name rather than replacing the extension, so "frame.xml" gives
            // "frame.xml.tmp" in the same folder.
            return fullPath + ".tmp";
        }
    }

    public static class FileInfoUtils
    {
        /// <summary>
        /// Both getters return local time, as File reports it.
        /// </summary>
        public static DateTime GetLastWriteTime(string fullPath)
        {
            return File.GetLastWriteTime(fullPath);
        }

        public static DateTime GetCreationTime(string fullPath)
        {
            return File.GetCreationTime(fullPath);
        }

        /// <summary>
        /// File.SetLastWriteTime throws FileNotFoundException when no file exists at the path, and
        /// File.SetCreationTime does the same.
        /// </summary>
        public static void SetLastWriteTime(string fullPath, DateTime time)
        {
            File.SetLastWriteTime(fullPath, time);
        }

        public static void SetCreationTime(string fullPath, DateTime time)
        {
            File.SetCreationTime(fullPath, time);
        }
    }
}
