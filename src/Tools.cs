/*
 * Narrows a record list in place, one field index at a time, to the records whose field equals the
 * value at the same index in dataToBeWritten.
 */
using System.Collections.Generic;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;

namespace CS_RFID_Export_Import_ML028
{
    public static class Tools
    {
        public static void AdjustRecords(this List<RFIDObjectData> referenceObjects, string[] dataToBeWritten, params int[] indexes)
        {
            foreach (int index in indexes)
            {
                // The filtering is done on a copy because removing items from referenceObjects
                // while the foreach walks it would throw.
                List<RFIDObjectData> ListedReferenceObjects = new List<RFIDObjectData>();
                ListedReferenceObjects.AddRange(referenceObjects);
                foreach (RFIDObjectData refObj in referenceObjects)
                {
                    if (refObj.ObjectUdaList[index].Value != dataToBeWritten[index]) ListedReferenceObjects.Remove(refObj);
                }
                // A field that no record matches is skipped instead of emptying the list. For
                // example, if the records hold block values A and B and the target is C, both
                // records stay and later indexes still filter.
                if (ListedReferenceObjects.Count > 0)
                {
                    referenceObjects.Clear();
                    referenceObjects.AddRange(ListedReferenceObjects);
                }
            }
        }

    }
}
