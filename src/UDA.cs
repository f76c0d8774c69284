/*
 * Describes the user-defined attributes tracked for each record. It holds the constant attribute
 * names and an ordered list of them whose positions match the record layout. A value-type enum and
 * an enum naming the positions an import matches on or keeps complete the set. Each UDA instance
 * carries one attribute's name, type and value as plain public fields.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Datatype;
using Tekla.Structures.Geometry3d;

namespace CS_RFID_Export_Import_ML028
{
    public class UDA
    {
        /// <summary>
        /// The order in UDA_Names, not the order of these constants, sets each name's position in a
        /// record.
        /// </summary>
        public const String ACN_UDA_NAME = "ACN";
        public const String RFID_NUMBER_UDA_NAME = "RFID";
        public const String RFID_ASSEMBLY_NUMBER_UDA_NAME = "RFID_ASSEMBLYNR";
        public const String RFID_BLOCK_NUMBER_UDA_NAME = "RFID_BLOCK_NUMBER";
        public const String RFID_HOUSE_NUMBER_UDA_NAME = "RFID_HOUSE_NUMBER";
        public const String RFID_LEVEL_NAME_UDA_NAME = "RFID_LEVEL_NAME";
        public const String RFID_ASSEMBLY_NAME_UDA_NAME = "RFID_ASS_NAME";
        public const String RFID_PLAN_STA_MOUNT_UDA_NAME = "RFID_PLAN_STA_MOUNT";
        public const String RFID_PLAN_END_MOUNT_UDA_NAME = "RFID_PLAN_END_MOUNT";
        public const String RFID_ACT_STA_MOUNT_UDA_NAME = "RFID_ACT_STA_MOUNT";
        public const String RFID_ACT_END_MOUNT_UDA_NAME = "RFID_ACT_END_MOUNT";
        public const String RFID_APPROVED_UDA_NAME = "RFID_APPROVED";
        public const String RFID_NOTE_UDA_NAME = "RFID_NOTE";
        public const String RFID_TYPE_UDA_NAME = "RFID_TYPE";
        public const String RFID_SUBCONTRACTOR_UDA_NAME = "RFID_SUBCONTRACTOR";

        /// <summary>
        /// Lists the tracked field names. The size, rfidRecordLength, must equal the number of names
        /// listed, or the code will not compile.
        /// </summary>
        public static List<string> UDA_Names = new List<string>( new string[RFIDConstants.rfidRecordLength] { ACN_UDA_NAME,
            RFID_NUMBER_UDA_NAME, 
            RFID_ASSEMBLY_NUMBER_UDA_NAME, 
            RFID_BLOCK_NUMBER_UDA_NAME, 
            RFID_HOUSE_NUMBER_UDA_NAME, 
            RFID_LEVEL_NAME_UDA_NAME, 
            RFID_ASSEMBLY_NAME_UDA_NAME,
            RFID_PLAN_STA_MOUNT_UDA_NAME,
            RFID_PLAN_END_MOUNT_UDA_NAME,
            RFID_ACT_STA_MOUNT_UDA_NAME,
            RFID_ACT_END_MOUNT_UDA_NAME,
            RFID_APPROVED_UDA_NAME,
            RFID_NOTE_UDA_NAME,
            RFID_TYPE_UDA_NAME,
            RFID_SUBCONTRACTOR_UDA_NAME});

        /// <summary>
        /// Type only labels the kind of value; the value itself is always held as text in Value.
        /// </summary>
        public enum UdaType
        {
            String,
            Integer,
            Date
        }

        /// <summary>
        /// Places, in the CSV file and in UDA_Names, of the fields that an import matches on or keeps once set.
        /// </summary>
        public enum UdaIndexes
        {
            /// <summary>
            /// Each member equals an RFIDConstants index, so casting a member to int gives that
            /// field's position in UDA_Names and in the CSV record. Fields such as the planned
            /// dates, the note and the level name have no member here.
            /// </summary>
            BLUMA_yardId = RFIDConstants.RFIDIndex,
            ASSEMBLY_NUMBER = RFIDConstants.assemblyNrIndex,
            BLOCK_NUMBER = RFIDConstants.blockNrIndex,
            HOUSE_NUMBER = RFIDConstants.houseNrIndex,
            ASSEMBLY_NAME = RFIDConstants.assemblyNameIndex,
            ACTUAL_START_MOUNT = RFIDConstants.actualStartMountIndex,
            ACTUAL_END_MOUNT = RFIDConstants.actualEndMountIndex
        }
        public String Name;
        public UdaType Type;
        /// <summary>
        /// Text is held whatever the Type, so a Date or Integer value must be parsed by whoever
        /// reads it, as the date sorters do with TryParse.
        /// </summary>
        public String Value;
    }
}
