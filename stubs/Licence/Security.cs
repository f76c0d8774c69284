// Stand-in for the licence service, not the real one: it grants no licence, ever.
using System;

namespace cs_net_lib
{
    public class Security
    {
        private static readonly Security instance = new Security();

        public string SecretProgramNameString;
        public string SecretVersionNumberString;

        public static Security GetInstance()
        {
            return instance;
        }

        public bool ObtainPermission(bool showMessage)
        {
            if (showMessage)
                Console.Error.WriteLine("No licence was granted: the program does not run without one.");
            return false;
        }
    }

    /// <summary>
    /// Stand-in for the program's hidden strings: it decodes none and gives no text in their place.
    /// </summary>
    public static class ResourceStrings
    {
        public static string Lookup(int number)
        {
            return string.Empty;
        }
    }
}
