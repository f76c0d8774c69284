/*
 * Wraps a Tekla reference model object together with its RFID user-defined attributes and the
 * centre of its bounding box. GetDataFromReferenceModelObject reads the attributes from the model
 * and converts integer-stored dates to short date strings. GetDataFromCSVFileLine builds a record
 * from one split CSV row and keeps the model-side list as the previous values. Both factories fill
 * attributes in the order of the shared static schema, so list positions line up with CSV columns
 * and with GetUDAValuesAsStringArray output. Each factory returns null when it cannot build the
 * full attribute list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Tekla.Structures.Model;

namespace CS_RFID_Export_Import_ML028
{
    public class RFIDObjectData
    {
        /// <summary>
        /// Integer date attributes hold seconds since this moment and are turned into dates by
        /// adding them to it.
        /// </summary>
        public static readonly DateTime startTime = new DateTime(1970, 1, 1);

        private List<UDA> udaList;
        /// <summary>
        /// Null after construction; GetDataFromCSVFileLine sets it to the list read from the model,
        /// so the imported values and the current model values travel together.
        /// </summary>
        private List<UDA> previousudaList;

        private ReferenceModelObject _referenceModelObject;
        public ReferenceModelObject referenceModelObject 
        {
            get { return _referenceModelObject; }
            protected set { _referenceModelObject = value; }
        }

        private double _cogX;
        public double cogX
        {
            get { return _cogX; }
            protected set { _cogX = value; }
        }

        private double _cogY;
        public double cogY
        {
            get { return _cogY; }
            protected set { _cogY = value; }
        }

        private double _cogZ;
        public double cogZ
        {
            get { return _cogZ; }
            protected set { _cogZ = value; }
        }

        /// <summary>
        /// The centre coordinates are computed once here from the object's report properties and
        /// are not refreshed later.
        /// </summary>
        public RFIDObjectData(ReferenceModelObject referenceModelObject)
        {
            this.referenceModelObject = referenceModelObject;

            cogX = GetCOV(this.referenceModelObject, "X");
            cogY = GetCOV(this.referenceModelObject, "Y");
            cogZ = GetCOV(this.referenceModelObject, "Z");
            previousudaList = null;
        }

        /// <summary>
        /// Returns the midpoint of the object's extent along one axis, given as "X", "Y" or "Z";
        /// for example a minimum of 1000 and a maximum of 3000 give 2000. If either report property
        /// cannot be read the result is 0, which looks the same as a real centre at 0.
        /// </summary>
        private double GetCOV(ReferenceModelObject referenceModelObject, string xyz)
        {
            double max = 0;
            double min = 0;
            double val = 0;
            bool passmax = false;
            bool passmin = false;

            passmax = referenceModelObject.GetReportProperty("MAXIMUM.AXIS." + xyz, ref max);
            passmin = referenceModelObject.GetReportProperty("MINIMUM.AXIS." + xyz, ref min);

            if (passmax == true && passmin == true)
                val = (min + max) / 2.0;

            return val;
        }

        public List<UDA> ObjectUdaList
        {
            get { return udaList; }
            set { udaList = value; }
        }

        public List<UDA> PreviousObjectUdaList
        {
            get { return previousudaList; }
            set { previousudaList = value; }
        }

        /// <summary>
        /// Returns one entry per attribute in list order, with null values replaced by empty
        /// strings; ObjectUdaList must be set before calling.
        /// </summary>
        public string[] GetUDAValuesAsStringArray()
        {
            string[] resultListOfValues = new string[udaList.Count];

            for (int t = 0; t < udaList.Count; t++)
                resultListOfValues[t] = udaList[t].Value == null ? string.Empty : udaList[t].Value;

            return resultListOfValues;
        }

        /// <summary>
        /// Fixed schema shared by both factories: its order sets the column order of a CSV row, and
        /// its type decides whether a value is read from the string or the integer user properties.
        /// </summary>
        static readonly List<UDA> listOfRefModelObjectDataNames = new List<UDA>()
        {
            new UDA() { Name = UDA.ACN_UDA_NAME ,Type = UDA.UdaType.Integer },
            new UDA() { Name = UDA.RFID_NUMBER_UDA_NAME ,Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_ASSEMBLY_NUMBER_UDA_NAME ,Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_BLOCK_NUMBER_UDA_NAME ,Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_HOUSE_NUMBER_UDA_NAME, Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_LEVEL_NAME_UDA_NAME ,Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_ASSEMBLY_NAME_UDA_NAME, Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_PLAN_STA_MOUNT_UDA_NAME, Type = UDA.UdaType.Date },
            new UDA() { Name = UDA.RFID_PLAN_END_MOUNT_UDA_NAME, Type = UDA.UdaType.Date },
            new UDA() { Name = UDA.RFID_ACT_STA_MOUNT_UDA_NAME, Type = UDA.UdaType.Date },
            new UDA() { Name = UDA.RFID_ACT_END_MOUNT_UDA_NAME, Type = UDA.UdaType.Date },
            new UDA() { Name = UDA.RFID_APPROVED_UDA_NAME, Type = UDA.UdaType.Integer },
            new UDA() { Name = UDA.RFID_NOTE_UDA_NAME, Type = UDA.UdaType.String },
            new UDA() { Name = UDA.RFID_TYPE_UDA_NAME, Type = UDA.UdaType.Integer },
            new UDA() { Name = UDA.RFID_SUBCONTRACTOR_UDA_NAME, Type = UDA.UdaType.String }
        };

        /// <summary>
        /// Returns null for a null object or when either property set cannot be read; otherwise
        /// every schema entry gets a slot, even if the model has no value for it.
        /// </summary>
        public static RFIDObjectData GetDataFromReferenceModelObject(ReferenceModelObject referenceModelObject)
        {
            if (referenceModelObject == null) return null;

            Hashtable intProps = new Hashtable();
            Hashtable stringProps = new Hashtable();

            bool gotIntegerProperties = referenceModelObject.GetIntegerUserProperties(ref intProps);
            bool gotStringProperties = referenceModelObject.GetStringUserProperties(ref stringProps);

            List<UDA> resultListOfUDA = new List<UDA>(listOfRefModelObjectDataNames.Count);

            if (gotIntegerProperties && gotStringProperties)
            {
                foreach (UDA udaRecord in listOfRefModelObjectDataNames)
                {
                    // The entry is added with a null value first so that attributes missing from
                    // the model keep their position; the lines below fill the last added element.
                    resultListOfUDA.Add(new UDA() { Name = udaRecord.Name, Type = udaRecord.Type, Value = null });


                    if (udaRecord.Type == UDA.UdaType.String)
                    {
                        if (stringProps.ContainsKey(udaRecord.Name))
                            resultListOfUDA[resultListOfUDA.Count - 1].Value = stringProps[udaRecord.Name].ToString();
                    }
                    else
                    {
                        if (intProps.ContainsKey(udaRecord.Name))
                        {
                            if (udaRecord.Type == UDA.UdaType.Integer)
                                resultListOfUDA[resultListOfUDA.Count - 1].Value = intProps[udaRecord.Name].ToString();
                            else if (udaRecord.Type == UDA.UdaType.Date)
                            {
                                // For example 86400 seconds becomes 2 January 1970, written in the
                                // current culture's short date format.
                                Int32 value1 = (Int32)intProps[udaRecord.Name];
                                resultListOfUDA[resultListOfUDA.Count - 1].Value = startTime.AddSeconds(value1).ToShortDateString();
                            }
                        }
                    }
                }
            }

            RFIDObjectData objectRefMData = null;
            // The list is either empty or as long as the schema, so this is false only when the
            // property reads failed.
            if(resultListOfUDA.Count > 0)
            {
                objectRefMData = new RFIDObjectData(referenceModelObject);
                objectRefMData.ObjectUdaList = resultListOfUDA;
            }            

            return objectRefMData;
        }

        /// <summary>
        /// Values are taken by position and kept as raw strings, with no type check or date
        /// conversion; the reference model object and centre come from the matching model record.
        /// </summary>
        public static RFIDObjectData GetDataFromCSVFileLine(string[] valuesFromCSVFile, 
            RFIDObjectData refModelObjectFromTekla)
        {
            RFIDObjectData rfido = null;

            List<UDA> resultListOfUDA = new List<UDA>(listOfRefModelObjectDataNames.Count);

            // A row whose field count differs from the schema length leaves the list empty, and
            // the method returns null.
            if (valuesFromCSVFile.Length == listOfRefModelObjectDataNames.Count)
            {
                for (int t = 0; t < listOfRefModelObjectDataNames.Count; t++)
                {
                    UDA udaEntry = listOfRefModelObjectDataNames[t];

                    resultListOfUDA.Add(new UDA() { Name = udaEntry.Name, Type = udaEntry.Type, Value = valuesFromCSVFile[t] });
                }
            }

            if(resultListOfUDA.Count > 0)
            {
                try
                {
                    // If refModelObjectFromTekla is null, the exception is swallowed below and
                    // null is returned.
                    rfido = new RFIDObjectData(refModelObjectFromTekla.referenceModelObject);
                    rfido.ObjectUdaList = resultListOfUDA;
                    rfido.PreviousObjectUdaList = refModelObjectFromTekla.ObjectUdaList;
                }
                catch (Exception) { }
            }

            return rfido;
        }
    }
}
