/*
 * Small path and conversion helpers; PathSlash adds a trailing directory separator, and the other
 * helpers pass their arguments on to the shared Common utility classes.
 */
using System;

namespace LorsaRix.Licensing
{
    static class Util
    {
        public static string GetCurrentDirectory()
        {
            return PathSlash(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Appends the platform separator when missing, so C:\App becomes C:\App\ on Windows; an
        /// empty path is returned unchanged rather than becoming a lone separator.
        /// </summary>
        public static string PathSlash(string path)
        {
            string separator = Convert.ToString(System.IO.Path.DirectorySeparatorChar);

            if (path.Length == 0)
                return path;

            else if (path.EndsWith(separator))
                return path;

            else
                return path + separator;
        }

        public static bool Writable(string path)
        {
            return LorsaRix.Common.FileUtil.Writable(path);
        }

        public static DateTime cDate(object value)
        {
            return LorsaRix.Common.ConvertUtil.cDate(value);
        }

        public static int cInt(object value)
        {
            return LorsaRix.Common.ConvertUtil.cInt(value);
        }

        public static string ExtractPath(string fullPath)
        {
            return LorsaRix.Common.FileUtil.ExtractPath(fullPath);
        }
    }
}
