namespace cs_net_lib
{
    public static class Constants
    {
        /// <summary>
        /// Folder in the model folder where a file named without a path is written
        /// </summary>
        public const string defaultDirectory = "RFID";
    }
}
