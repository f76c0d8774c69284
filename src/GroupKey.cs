/*
 * Builds a composite key from an assembly number, block number, house number and assembly name,
 * and supplies an equality comparer that treats two keys as equal when their joined key strings
 * match. The joined string is built once in the constructor, and the comparer's equality and hash
 * both read only that string, so the key can serve grouping or dictionary lookups.
 */
using System.Collections.Generic;

namespace CS_RFID_Export_Import_ML028
{
    public class GroupKey
    {
        private string assemblyNumber;
        private string blockNumber;
        private string houseNumber;
        private string assemblyName;
        /// <summary>
        /// Joined form of the four parts, set only in the constructor; a later change to a part
        /// through a subclass setter leaves it as it was.
        /// </summary>
        private string key;

        public string keyValue
        {
            get { return key; }
            protected set { key = value; }
        }

        public string assemblyNr
        {
            get { return assemblyNumber; }
            protected set { assemblyNumber = value; }
        }

        public string blockNr
        {
            get { return blockNumber; }
            protected set { blockNumber = value; }
        }

        public string houseNr
        {
            get { return houseNumber; }
            protected set { houseNumber = value; }
        }

        public string assemblyNm
        {
            get { return assemblyName; }
            protected set { assemblyName = value; }
        }


        public GroupKey(string assemblyNumber, string blockNumber, string houseNumber, string assemblyName)
        {
            this.assemblyNr = assemblyNumber;
            this.blockNr = blockNumber;
            this.houseNr = houseNumber;
            this.assemblyNm = assemblyName;

            // The parts are joined with a comma, which no field of a CSV line can hold, so keys with
            // "12","3" and "1","23" in the first two fields differ. A null part adds nothing.
            this.keyValue = this.assemblyNr + "," + this.blockNr + "," + this.houseNr + "," + this.assemblyNm;
        }

        /// <summary>
        /// Equality uses string ==, which is ordinal and case-sensitive, and the hash reads the
        /// same string, so equal keys always hash alike. A null GroupKey argument throws.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<GroupKey>
        {
            public bool Equals(GroupKey key1, GroupKey key2)
            {
                return key1.keyValue == key2.keyValue;
            }

            public int GetHashCode(GroupKey key1)
            {
                return key1.keyValue.GetHashCode();
            }
        }
    }
}
