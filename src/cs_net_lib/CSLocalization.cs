using System;
using System.Collections.Generic;
using System.IO;

namespace cs_net_lib
{
    /// <summary>
    /// Texts of one language, read from a file beside the program: one "key=text" a line.
    /// </summary>
    public class CSLocalization
    {
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public CSLocalization(string fileName)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName)))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
        }

        /// <summary>
        /// A key with no text comes back as it is.
        /// </summary>
        public string GetText(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
