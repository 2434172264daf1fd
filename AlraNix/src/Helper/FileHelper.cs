using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlraNix.Helper
{
    public static class FileHelper
    {
        public static byte[] ReadAsByteArray(string pFilename)
        {
            return File.ReadAllBytes(pFilename);
        }
        public static string ReadFileAsString(string pFilename)
        {
            return File.ReadAllText(pFilename);
        }
        /// <summary>
        /// line pLineNumber of the file, counted from 1
        /// </summary>
        public static string ReadLine(string pFilename, int pLineNumber)
        {
            return File.ReadLines(pFilename).Skip(pLineNumber - 1).First();
        }
        /// <summary>
        /// creates or overwrites the file
        /// </summary>
        public static void WriteFile(string pFilename, string pContent)
        {
            File.WriteAllText(pFilename, pContent);
        }
        /// <summary>
        /// appends to the file, creating it when missing
        /// </summary>
        public static void Append(string pFilename, string pContent)
        {
            File.AppendAllText(pFilename, pContent);
        }
        /// <summary>
        /// copies every file below pSource to pTarget, overwriting; the source is listed before copying,
        /// so a target inside the source is not copied into itself; the subfolder pLeaveOut is left out
        /// </summary>
        public static IEnumerable<FileInfo> CopyDirectoryRecursive(string pSource, string pTarget, string pLeaveOut = null)
        {
            var source = new DirectoryInfo(pSource);
            var leaveOut = pLeaveOut == null ? null : Path.Combine(source.FullName, pLeaveOut) + Path.DirectorySeparatorChar;
            var files = source.GetFiles("*", SearchOption.AllDirectories).Where(file => leaveOut == null || !file.FullName.StartsWith(leaveOut));
            var result = new List<FileInfo>();
            foreach (var file in files)
            {
                var target = new FileInfo(Path.Combine(pTarget, file.FullName.Substring(source.FullName.Length).TrimStart(Path.DirectorySeparatorChar, '/')));
                Directory.CreateDirectory(target.DirectoryName);
                result.Add(file.CopyTo(target.FullName, true));
            }
            return result;
        }
    }
}
