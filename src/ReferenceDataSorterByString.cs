/*
 * Compares records by the text in one ObjectUdaList field chosen by index, ascending when asked
 * and descending otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CS_RFID_Export_Import_ML028
{
    public class ReferenceDataSorterByString : IComparer<RFIDObjectData>
    {
        private SortOrder sortOrder;
        private int index;
        

        public ReferenceDataSorterByString(SortOrder sortOrder, int index)
        {
            this.sortOrder = sortOrder;
            this.index = index;
        }

        public int Compare(RFIDObjectData refObj1, RFIDObjectData refObj2)
        {
            if(sortOrder == SortOrder.Ascending){
                // String.Compare is culture-sensitive, not ordinal. A value never set comes first.
                return String.Compare(refObj1.ObjectUdaList[index].Value, refObj2.ObjectUdaList[index].Value);
            }
            // Every order other than Ascending, None included, reaches this line, where the
            // swapped arguments give descending order.
            return String.Compare(refObj2.ObjectUdaList[index].Value, refObj1.ObjectUdaList[index].Value);
           
        }
    }
}
