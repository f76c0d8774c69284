/*
 * Declares a contract for types that supply a list of weld structure records.
 */
namespace cs_net_lib
{
    using Connection;
    using System.Collections.Generic;

    public interface IConnectionWeld
    {
        List<weldStructureData> GetWeldStructureList();
    }
}
