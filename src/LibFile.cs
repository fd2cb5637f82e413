/*
 * Keeps small text files in the program's startup folder, one list entry per line. Read loads the
 * whole file into a new list and returns null on any failure. Write replaces the whole file with
 * the list and silently drops any failure, so a caller can't tell whether its write landed.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Victory_WP
{
    /// <summary>
    /// A .lib file beside the exe, read and written whole, a line each.
    /// </summary>
    static class LibFile
    {
        /// <summary>
        /// The file's lines, or null when it cannot be read.
        /// </summary>
        public static List<string> Read(string name)
        {
            try
            {
                List<string> lines = new List<string>();
                // FileMode.Open throws when the file is missing, so a missing file reads as null
                // while an empty file reads as an empty list.
                FileStream fileStream = new FileStream(Application.StartupPath + "\\" + name, FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                for (string line = streamReader.ReadLine(); line != null; line = streamReader.ReadLine())
                    lines.Add(line);
                streamReader.Close();
                fileStream.Close();
                return lines;
            }
            catch
            {
                return null;
            }
        }

        public static void Write(string name, List<string> lines)
        {
            try
            {
                // FileMode.Create truncates an existing file, so entries left out of lines are
                // gone afterwards.
                FileStream fileStream = new FileStream(Application.StartupPath + "\\" + name, FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                foreach (string line in lines)
                    streamWriter.WriteLine(line);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
            }
        }
    }
}
