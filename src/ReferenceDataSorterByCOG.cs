/*
 * Orders records by centre of gravity, Z first, then X, then Y, each ascending; records equal in
 * all three coordinates compare as equal.
 */
using System;
using System.Collections.Generic;

namespace CS_RFID_Export_Import_ML028
{
    public class ReferenceDataSorterByCOG : IComparer<RFIDObjectData>
    {
        public int Compare(RFIDObjectData refObj1, RFIDObjectData refObj2)
        {
            int compareValue = refObj1.cogZ.CompareTo(refObj2.cogZ);
            if (compareValue == 0) compareValue = refObj1.cogX.CompareTo(refObj2.cogX);
            if (compareValue == 0) compareValue = refObj1.cogY.CompareTo(refObj2.cogY);
            return compareValue;
        }


    }
}
