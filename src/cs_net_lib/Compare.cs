namespace cs_net_lib
{
    /// <summary>
    /// Compares doubles with a small tolerance, so that rounding noise does not count.
    /// </summary>
    public static class Compare
    {
        private const double Tolerance = 0.0001;

        public static bool GT(double value1, double value2)
        {
            return value1 - value2 > Tolerance;
        }

        public static bool LT(double value1, double value2)
        {
            return value2 - value1 > Tolerance;
        }
    }
}
