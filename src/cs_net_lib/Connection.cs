namespace cs_net_lib.Connection
{
    /// <summary>
    /// Weld data of a connection, as IConnectionWeld lists it.
    /// </summary>
    public class weldStructureData
    {
    }
}
