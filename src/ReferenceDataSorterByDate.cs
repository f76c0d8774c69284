using System;
using System.Collections.Generic;

namespace CS_RFID_Export_Import_ML028
{
    /// <summary>
    /// Orders records by the date text in the planned start field of ObjectUdaList. Records whose
    /// text does not parse come after those that do.
    /// </summary>
    public class ReferenceDataSorterByDate : IComparer<RFIDObjectData>
    {
        public int Compare(RFIDObjectData refObj1, RFIDObjectData refObj2)
        {
            DateTime refObj1Date;
            bool refObj1Okay = DateTime.TryParse(refObj1.ObjectUdaList[RFIDConstants.planedStartIndex].Value, out refObj1Date);

            DateTime refObj2Date;
            bool refObj2Okay = DateTime.TryParse(refObj2.ObjectUdaList[RFIDConstants.planedStartIndex].Value, out refObj2Date);

            if (!refObj1Okay && refObj2Okay) return 1;
            if (refObj1Okay && !refObj2Okay) return -1;
            // Two unparsable dates compare equal. TryParse uses the current culture, so the same
            // text can sort differently on another machine.
            if (refObj1Okay && refObj2Okay) return refObj1Date.CompareTo(refObj2Date);
            return 0;
        }
    }
}
