/*
 * Orders records by centre of gravity, Z then X then Y, and breaks a full tie by the planned start
 * text in ObjectUdaList.
 */
using System;
using System.Collections.Generic;

namespace CS_RFID_Export_Import_ML028
{
    public class ReferenceDataSorterByCOGAndDate : IComparer<RFIDObjectData>
    {
        public int Compare(RFIDObjectData refObj1, RFIDObjectData refObj2)
        {
            int compareValue = refObj1.cogZ.CompareTo(refObj2.cogZ);
            if (compareValue == 0) compareValue = refObj1.cogX.CompareTo(refObj2.cogX);
            if (compareValue == 0) compareValue = refObj1.cogY.CompareTo(refObj2.cogY);
            // Equal Z, X and Y is required before the planned start field is parsed.
            if (compareValue == 0)
            {
                DateTime refObj1Date;
                bool refObj1Okay = DateTime.TryParse(refObj1.ObjectUdaList[RFIDConstants.planedStartIndex].Value, out refObj1Date);

                DateTime refObj2Date;
                bool refObj2Okay = DateTime.TryParse(refObj2.ObjectUdaList[RFIDConstants.planedStartIndex].Value, out refObj2Date);

                // Example: with equal coordinates, a record whose planned start does not parse
                // returns 1 against one that does, so it sorts later; two unparsable values tie
                // with 0. TryParse reads the text with the current culture.
                if (!refObj1Okay && refObj2Okay) return 1;
                if (refObj1Okay && !refObj2Okay) return -1;
                if (refObj1Okay && refObj2Okay) return refObj1Date.CompareTo(refObj2Date);
                return 0;
            }
            return compareValue;
        }
    }
}
