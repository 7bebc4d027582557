using System;
using System.IO;

namespace CursorClient
{
    public class IniFile
    {
        /// <summary>
        /// Retrieves the string from the section with key. Defaultstring is the value that is return if the key is not found. 
        /// </summary>
        public static string ReadString(string filename, string section, string key, string defaultvalue)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename);
                string s;
                while ((s = sr.ReadLine()) != null)
                {
                    if (s == "[" + section + "]")
                    {
                        // Only this section's lines are scanned; a line starting with "[" ends it.
                        while ((s = sr.ReadLine()) != null && !s.StartsWith("["))
                        {
                            if (s.StartsWith(key + "="))
                            {
                                // Everything after "key=" is returned as is, e.g. "Width=800" with
                                // key "Width" gives "800".
                                return s.Remove(0, key.Length + 1);
                            }
                        }
                    }
                }
            }
            catch { }
            finally
            {
                if (sr != null) sr.Close();
            }

            // Reached when the file, section or key is missing, or when reading fails.
            return defaultvalue;
        }


        /// <summary>
        /// Sets an entry in the given INI Filename
        /// </summary>
        public static void WriteString(string filename, string section, string key, string newvalue)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            bool written = false;
            try
            {
                // The side file is opened before the original so all output goes to a copy; the
                // original is replaced only after both streams are closed. A missing original is
                // created empty, so the section and key are still added below.
                sw = new StreamWriter(filename + ".new");
                sr = new StreamReader(new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read));
                string s;
                while ((s = sr.ReadLine()) != null)
                {

                    sw.WriteLine(s);
                    if (s == "[" + section + "]")
                    {
                        while ((s = sr.ReadLine()) != null && !s.StartsWith("["))
                        {
                            if (s.StartsWith(key + "="))
                            {
                                sw.WriteLine(key + "=" + newvalue);
                                written = true;
                            }
                            else
                                sw.WriteLine(s);
                        }
                        // The key was not in the section, so it is appended at the section's end,
                        // before the next header.
                        if (!written)
                        {
                            sw.WriteLine(key + "=" + newvalue);
                            written = true;
                        }
                        // The inner loop stops on the next section header, which has already been
                        // read, so it is echoed here or it would be lost.
                        if (s != null)
                            sw.WriteLine(s);
                    }
                }
                // No matching section was found, so the section and key are added at the end of
                // the file.
                if (!written)
                {
                    sw.WriteLine("[" + section + "]");
                    sw.WriteLine(key + "=" + newvalue);
                    written = true;
                }
            }
            // A failed read or write leaves the side file incomplete, so the original is kept.
            catch { written = false; }
            finally
            {
                if (sr != null) sr.Close();
                if (sw != null) sw.Close();
            }
            if (written && File.Exists(filename + ".new"))
            {
                File.Delete(filename);
                File.Move(filename + ".new", filename);
            }

        }

    }
}
