/*
 * Keeps an in-memory list of RFID data for reference model objects in the open Tekla model, and
 * moves that data between the model and CSV files. One of the ImportInitialData paths fills the
 * shared objectsData list from the model, either from the user's selection or from every loaded
 * reference model. ExportRFIDDataIntoCSVFile writes that list out as one line per object.
 * ImportRFIDDataFromCSVFile uses the loaded list as a pool of candidates, pairs each CSV line with
 * one of them, and replaces objectsData with the paired results. UpdateUDAInTS then writes the
 * changed values back to the model, so objects must be loaded before any export or import, and a
 * CSV import must come before the update.
 */
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using System.Collections;
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using cs_net_lib;
using Tekla.Structures.Geometry3d;
using System.Text;

namespace CS_RFID_Export_Import_ML028
{
    /// <summary>
    /// Every public entry point reads or replaces the single objectsData list, so calls on one
    /// instance share their results.
    /// </summary>
    public class RFIDTool
    {       
        public static int myTestInt = 0;
        /// <summary>
        /// Holds the current working set: a model load fills it, a CSV import replaces it with the
        /// matched records, and export, update and highlight read it by position.
        /// </summary>
        private List<RFIDObjectData> objectsData = new List<RFIDObjectData>();

        /// <summary>
        /// Returns the live list, not a copy, so changes made by a caller show up in later exports
        /// and updates.
        /// </summary>
        public List<RFIDObjectData> ReferenceObjectsData
        {
            get { return objectsData; }
        }

        /// <summary>
        /// Builds a new Model handle on every access rather than caching one.
        /// </summary>
        public Model TSModel
        {
            get
            {
                return new Model();
            }
        }

        /// <summary>
        /// Both the model path and the model name must be longer than one character, so an empty or
        /// one-character name counts as no open model even when the connection is up. GetInfo is
        /// called before the connection is checked.
        /// </summary>
        public bool IsTeklaRunningAndModelOpened()
        {
            Model model = new Model();

            bool isConnected = model.GetConnectionStatus();
            ModelInfo modelInfo = model.GetInfo();
            if (isConnected)
            {
                if (modelInfo.ModelPath.Length > 1 && modelInfo.ModelName.Length > 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes each object's UDA values as one comma-joined line, with no quoting, and
        /// overwrites any existing file at the target path.
        /// </summary>
        public void ExportRFIDDataIntoCSVFile(string pathToFile)
        {
            StreamWriter csvSW=null;

            // A path with no slash or backslash is treated as a bare file name and placed in the
            // model's default directory. For example, "data.csv" keeps the part before the first
            // dot, becomes "data" plus RFIDConstants.fileExtension, and is written under ModelPath
            // plus Constants.defaultDirectory. That directory is created if it does not exist yet.
            if (!pathToFile.Contains(@"\") && !pathToFile.Contains("/"))
            { 
                string modelPathToFile = pathToFile.Split(new char[] { '.' })[0] + RFIDConstants.fileExtension;
                pathToFile=TSModel.GetInfo().ModelPath + @"\" + Constants.defaultDirectory;
                if (!Directory.Exists(pathToFile))
                    Directory.CreateDirectory(pathToFile);
                pathToFile = pathToFile + @"\" + modelPathToFile;
            }

            try 
            {   
                // Lines are written in list order, so line n of the file matches objectsData[n] at
                // the time of export.
                csvSW = new StreamWriter(pathToFile);
                foreach (RFIDObjectData objData in objectsData)
                {
                    string[] udasAsStringArray = objData.GetUDAValuesAsStringArray();
                    
                    StringBuilder sb = new StringBuilder();
                    
                    // A comma goes between values but not after the last one. For example, the
                    // values A, B and C become the line "A,B,C".
                    for (int i = 0; i < udasAsStringArray.Length; i++)
                    {
                        sb.Append(udasAsStringArray[i]);
                        if (i < (udasAsStringArray.Length - 1))
                            sb.Append(',');
                    }
                    csvSW.WriteLine(sb.ToString());        
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally 
            {   
                if(csvSW!=null)
                    csvSW.Close();
            }
        }

        /// <summary>
        /// Returns true only when the file exists and every line read before any cancellation had
        /// the expected field count. It returns false when the file is missing or when at least one
        /// line was logged as malformed. On success, objectsData holds one new record for each line
        /// that was matched to a reference object.
        /// </summary>
        public bool ImportRFIDDataFromCSVFile(string pathToFile, BackgroundWorker bckgWorker, CSLocalization csLocalization, ref LogFile logFile, LogForm logView)
        {
            bool firstError = true;
            List<RFIDObjectData> availableRefObjects;

            // The pool of candidates is the list that is currently loaded, not a copy. Each
            // matched object is removed from it, so an object can be claimed by at most one CSV
            // line, and the removals also change that earlier list.
            availableRefObjects = objectsData;
            try
            {
                // The results go into a new list, so lines that find no object are dropped rather
                // than kept with old data.
                objectsData = new List<RFIDObjectData>();
                int numberOfErrors = 0;
                double progressPercent = 0;

                if (File.Exists(pathToFile))
                {
                    String[] lines = File.ReadAllLines(pathToFile);

                    // Progress is measured against the line count minus one, but it advances once
                    // per group. With 10 lines in 4 groups, the reported percentage stops near 4/9
                    // of the bar.
                    double numberOfLines = lines.Length - 1;
                    logView.SetNumberOfRecords(lines.Length);

                    // Lines that share assembly number, block, house and assembly name are handled
                    // together, so each group can share one sorted set of fallback candidates.
                    Dictionary<GroupKey, List<string[]>> dictGrp = GroupRecordsByAssemblyBlockHouseAndName(lines);
                    // These are the four grouping fields. Positions 0 and 3 are assembly number
                    // and name, and 1 and 2 are block and house, which is the order the matching
                    // test below reads them in.
                    int[] udaIndexes = new int[] {(int)UDA.UdaIndexes.ASSEMBLY_NUMBER,(int)UDA.UdaIndexes.BLOCK_NUMBER,
                                              (int)UDA.UdaIndexes.HOUSE_NUMBER,(int)UDA.UdaIndexes.ASSEMBLY_NAME};
                    foreach (KeyValuePair<GroupKey, List<string[]>> group in dictGrp)
                    {
                        List<RFIDObjectData> arrRefObj = null;
                        List<RFIDObjectData> arrayGroupedRefObj = new List<RFIDObjectData>();
                        string[] records = group.Value[0];
                        // Progress is reported once per group, before any of its lines are
                        // processed.
                        bckgWorker.ReportProgress((int)(progressPercent / numberOfLines * 100));

                        // This cursor walks the group's fallback candidate list, so the k-th line
                        // that has no yard-id match receives the k-th candidate.
                        int nextByDateIndex = 0;
                        for (int j = 0; j < group.Value.Count; j++)
                        {
                            records = group.Value[j];
                            if (bckgWorker.CancellationPending)
                                break;
                            // Only lines with exactly RFIDConstants.rfidRecordLength fields are
                            // matched. Shorter or longer lines go to the error log instead.
                            if (records.Length == RFIDConstants.rfidRecordLength)
                            {
                                RFIDObjectData foundBLUMARefObj = null;
                                // The scan stops at the first object whose yard id equals the
                                // line's non-empty yard id. Objects scanned before that point may
                                // already have been collected as grouped candidates.
                                foreach (RFIDObjectData record in availableRefObjects)
                                {
                                    // A direct match on yard id comes first. An empty yard id in
                                    // the line never matches, even if the object's yard id is also
                                    // empty.
                                    if(record.ObjectUdaList[(int)UDA.UdaIndexes.BLUMA_yardId].Value != null &&
                                       records[(int)UDA.UdaIndexes.BLUMA_yardId] != null &&
                                       records[(int)UDA.UdaIndexes.BLUMA_yardId] != string.Empty &&
                                       record.ObjectUdaList[(int)UDA.UdaIndexes.BLUMA_yardId].Value == records[(int)UDA.UdaIndexes.BLUMA_yardId])
                                    {
                                        foundBLUMARefObj = record;
                                        break;
                                    }

                                    // Grouped candidates are only collected until the group's
                                    // fallback list has been built. After that, arrRefObj is not
                                    // null and this block is skipped for the rest of the group.
                                    if (foundBLUMARefObj == null && arrRefObj==null &&
                                        (records[udaIndexes[0]] != string.Empty || records[udaIndexes[3]] != string.Empty ||
                                        records[udaIndexes[1]] != string.Empty || records[udaIndexes[2]] != string.Empty)) //At least one of the grouped fields is not empty
                                    {
                                        // All four fields must agree, and a null UDA value counts
                                        // as equal to an empty field in the line. For example, an
                                        // object with no block value matches a line whose block
                                        // column is blank.
                                        if ((record.ObjectUdaList[udaIndexes[0]].Value == records[udaIndexes[0]] || 
                                             (record.ObjectUdaList[udaIndexes[0]].Value == null && records[udaIndexes[0]] == string.Empty)) &&
                                            (record.ObjectUdaList[udaIndexes[3]].Value == records[udaIndexes[3]] ||
                                             (record.ObjectUdaList[udaIndexes[3]].Value == null && records[udaIndexes[3]] == string.Empty)) &&
                                            (record.ObjectUdaList[udaIndexes[1]].Value == records[udaIndexes[1]] ||
                                             (record.ObjectUdaList[udaIndexes[1]].Value == null && records[udaIndexes[1]] == string.Empty)) &&
                                            (record.ObjectUdaList[udaIndexes[2]].Value == records[udaIndexes[2]] ||
                                             (record.ObjectUdaList[udaIndexes[2]].Value == null && records[udaIndexes[2]] == string.Empty))) 
                                        {
                                            arrayGroupedRefObj.Add(record);
                                        }
                                    }
                                }
                                //If Yard Id not found
                                if (foundBLUMARefObj == null)
                                {
                                    //If not a cached set yet, then take the objects that match the grouped fields
                                    if (arrRefObj == null)
                                    {
                                        //Then sort by date and assign what we have in a List
                                        if (arrayGroupedRefObj.Count != 0)
                                            arrRefObj = SortRefObjByCOGAndDate(arrayGroupedRefObj);
                                        else
                                            arrRefObj = new List<RFIDObjectData>(availableRefObjects);
                                    }
                                    // When no line field was filled and nothing matched, the
                                    // fallback list is a snapshot of the whole remaining pool.
                                    // Removing objects from the pool later does not shrink this
                                    // copy.
                                    if (arrRefObj != null)
                                    {
                                        // Once the cursor passes the end of the candidate list,
                                        // the remaining lines in the group get no object and are
                                        // dropped. For example, 3 lines with 2 candidates leave
                                        // the third line unmatched.
                                        if (nextByDateIndex <= arrRefObj.Count - 1)
                                        {
                                            foundBLUMARefObj = arrRefObj[nextByDateIndex];
                                            nextByDateIndex++;
                                        }
                                    }
                                }

                                // The new record is built from the CSV fields together with the
                                // matched object, which links it back to the model object.
                                if (foundBLUMARefObj != null)
                                {
                                    RFIDObjectData newData = RFIDObjectData.GetDataFromCSVFileLine(records, foundBLUMARefObj);
                                    objectsData.Add(newData);
                                    // Removing the object from the pool stops later lines,
                                    // including lines in later groups, from matching it by yard id
                                    // or by grouping.
                                    availableRefObjects.Remove(foundBLUMARefObj);
                                }
                            }
                            else
                            {
                                // Only the first malformed line writes the heading message and
                                // turns the log view red. The lines after it are just appended.
                                if (firstError)
                                {
                                    logFile.AddEvent(new LogLine(csLocalization.GetText("ErrorMsgInconsistencyInFileFormat"), RFIDConstants.eventType.ERROR));
                                    logView.WriteLine(csLocalization.GetText("ErrorMsgInconsistencyInFileFormat") + "\n\n");
                                    logView.SetTextColor(System.Drawing.Color.Red);
                                    
                                }
                                
                                // The line is rebuilt from its split fields, so the log shows it
                                // without the quotes and carriage returns that were removed during
                                // grouping.
                                string line= string.Join(",", records);
                                logFile.AddEvent(new LogLine(line));
                                numberOfErrors++;
                                logView.SetNumberOfErrors(numberOfErrors);
                                logView.WriteLine(line);

                                firstError = false;
                            }
                        }
                        progressPercent++;
                        logView.SetNumberOfProcessedRecords((int)progressPercent);
                    }
                }
                else
                    firstError = false;
            }
            catch (Exception)
            {
                throw;
            }
            // firstError stays true while no bad line has been seen, which makes it the success
            // flag returned to the caller.
            return firstError;            
        }

        
        /// <summary>
        /// Splits every line of the file and buckets the lines by the four grouping fields, using
        /// GroupKey's own equality comparer so that keys with equal field values land in the same
        /// bucket.
        /// </summary>
        private Dictionary<GroupKey, List<string[]>> GroupRecordsByAssemblyBlockHouseAndName(string[] lines) 
        {
            Dictionary<GroupKey, List<string[]>> dictGroups = new Dictionary<GroupKey, List<string[]>>(new GroupKey.EqualityComparer());

            foreach(string line in lines)
            {
                // Double quotes and carriage returns are removed before splitting, so every comma
                // acts as a field separator.
                string[] records = line.Replace("\"","").Replace("\r","").Split(new char[] { ',' });
                // A short line keys on the fields it has, and is logged as a bad line by the import.
                string[] keyRecords = records;
                // Array.Resize pads a new copy of the array with nulls, so records keeps its short
                // length and is still flagged as malformed during the import.
                if (keyRecords.Length < RFIDConstants.rfidRecordLength)
                    Array.Resize(ref keyRecords, RFIDConstants.rfidRecordLength);
                // Fields past the expected length do not affect the key, so an overlong line is
                // grouped by its first fields and is rejected later.
                GroupKey key = new GroupKey(keyRecords[(int)UDA.UdaIndexes.ASSEMBLY_NUMBER], keyRecords[(int)UDA.UdaIndexes.BLOCK_NUMBER],
                                            keyRecords[(int)UDA.UdaIndexes.HOUSE_NUMBER], keyRecords[(int)UDA.UdaIndexes.ASSEMBLY_NAME]);
                if (!dictGroups.ContainsKey(key))
                {
                    dictGroups.Add(key, new List<string[]>() {records});
                }
                else
                {
                    dictGroups[key].Add(records);
                }
            }
           
            return dictGroups;
        }
        
        /// <summary>
        /// An export loads only objects that still need a yard id, while every other operation
        /// loads all non-null objects.
        /// </summary>
        public void ImportInitialDataFromTeklaIntoMemory(BackgroundWorker bckgWorker, MainForm.Operations source, int selection)
        {            
            ObjectFilter filter;
            // MissingYardIdFilter keeps objects with an empty yard id and a non-empty assembly
            // number. NotNullObjectFilter keeps everything that was built successfully.
            if (source == MainForm.Operations.EXPORT)
                filter = new ObjectFilter(MissingYardIdFilter);
            else
                filter = new ObjectFilter(NotNullObjectFilter);

            // The user's selection is used only for operations other than import. A CSV import
            // always scans every reference model, so it has the full pool to match against.
            if (selection == RFIDConstants.selectedParts && source != MainForm.Operations.IMPORT)
                ImportSelectedObjects(bckgWorker, filter);
            else
                ImportModifiedOrAllObjectsIntoMemory(bckgWorker, filter);
        }

        /// <summary>
        /// A filter returns true for each record that should be added to objectsData.
        /// </summary>
        private delegate bool ObjectFilter(RFIDObjectData rfidObjData);

        /// <summary>
        /// Rebuilds objectsData from the current UI selection, keeping only reference model objects
        /// that pass the filter. Any other selected object is skipped, but it still moves the
        /// progress counter.
        /// </summary>
        private void ImportSelectedObjects(BackgroundWorker bckgWorker, ObjectFilter filter)
        { 
            ModelObjectEnumerator selectedObjects = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            // Setting SelectInstances to false makes the enumerator hand back objects without
            // loading each one's full data up front.
            selectedObjects.SelectInstances = false; 
            // Dividing by size minus one makes the last object report 100%. For example, with 5
            // objects the reported values are 0, 25, 50, 75 and 100.
            double objectCount = selectedObjects.GetSize()-1;
            double progress = 0;
            int percentageValue = 0;
            objectsData = new List<RFIDObjectData>();
            
            foreach (ModelObject selectedObject in selectedObjects)
            {
                ReferenceModelObject refObj = selectedObject as ReferenceModelObject;
                if (bckgWorker.CancellationPending)
                    break;
                if (refObj != null)
                {
                    RFIDObjectData objData = RFIDObjectData.GetDataFromReferenceModelObject(refObj);
                    if (bckgWorker.CancellationPending)
                        break;
                    if (filter(objData)) 
                    {
                        objectsData.Add(objData);
                    }
                }
                percentageValue = (int)((progress / objectCount) * 100);
                bckgWorker.ReportProgress(percentageValue);
                progress = progress + 1;
            }
        }

        /// <summary>
        /// Keeps a record only when it has no yard id, treating null and empty alike, and a
        /// non-empty assembly number. For example, an object with yard id "" and assembly number
        /// "A1" is kept, and one with a yard id of any value is rejected.
        /// </summary>
        private bool MissingYardIdFilter(RFIDObjectData rfidObjData)
        { 
            if (rfidObjData == null)
                return false;
            if (rfidObjData.ObjectUdaList[(int)UDA.UdaIndexes.BLUMA_yardId].Value != null &&
                rfidObjData.ObjectUdaList[(int)UDA.UdaIndexes.BLUMA_yardId].Value != string.Empty)
                return false;
            if (rfidObjData.ObjectUdaList[(int)UDA.UdaIndexes.ASSEMBLY_NUMBER].Value != null)
                return rfidObjData.ObjectUdaList[(int)UDA.UdaIndexes.ASSEMBLY_NUMBER].Value != string.Empty;
            return false;
        }

        private bool NotNullObjectFilter(RFIDObjectData rfidObjData)
        {
            return rfidObjData != null;
        }

        /// <summary>
        /// Writes each record's changed values back to the model, in list order, until the end of
        /// the list or a cancellation request.
        /// </summary>
        public void UpdateUDAInTS(BackgroundWorker bckgWorker)
        {
            // Uses count minus one so that the last record reports 100%.
            double objectCount = objectsData.Count - 1;

            for (int i = 0; i < objectsData.Count; i++)
            {
                if (bckgWorker.CancellationPending)
                    break;
                UpdateUDAForObject(objectsData[i]);
                bckgWorker.ReportProgress((int)(i / objectCount * 100));
            }
        }

        /// <summary>
        /// Copies the grouped objects, calls Tools.AdjustRecords with the line's assembly, block
        /// and house indexes, and then sorts the copy, leaving the caller's list in its original
        /// order.
        /// </summary>
        private List<RFIDObjectData> SortRefObjByCOGAndDate(List<RFIDObjectData> arrayGroupedRefObj, string[] records) 
        {
            List<RFIDObjectData> arrRefObj = new List<RFIDObjectData>(arrayGroupedRefObj);
            Tools.AdjustRecords(arrRefObj, records, new int[]{(int)UDA.UdaIndexes.ASSEMBLY_NUMBER,(int)UDA.UdaIndexes.BLOCK_NUMBER,
                                                              (int)UDA.UdaIndexes.HOUSE_NUMBER});
            arrRefObj.Sort(new ReferenceDataSorterByCOGAndDate());
            return arrRefObj;
        }

        /// <summary>
        /// Sorts a copy using ReferenceDataSorterByCOGAndDate. This order decides which CSV line in
        /// a group receives which object when no yard id matched.
        /// </summary>
        private List<RFIDObjectData> SortRefObjByCOGAndDate(List<RFIDObjectData> arrayGroupedRefObj)
        {
            List<RFIDObjectData> arrRefObj = new List<RFIDObjectData>(arrayGroupedRefObj);
            arrRefObj.Sort(new ReferenceDataSorterByCOGAndDate());
            return arrRefObj;
        }

        /// <summary>
        /// For each UDA from index 1 onward, writes the value to the model only when it differs
        /// from the value read earlier. Each field has its own try block, so a failure on one field
        /// skips just that field.
        /// </summary>
        private void UpdateUDAForObject(RFIDObjectData objData)
        {
            for (int i = 1; i < objData.ObjectUdaList.Count; i++)
            {
                // Non-date fields with an empty value are never written, so blanking a field in
                // the CSV cannot clear it in the model.
                if (objData.ObjectUdaList[i].Value != string.Empty && objData.ObjectUdaList[i].Type != UDA.UdaType.Date)
                {
                    try
                    {
                        if (objData.PreviousObjectUdaList[i].Value != objData.ObjectUdaList[i].Value)
                        {
                            if (objData.ObjectUdaList[i].Type != UDA.UdaType.Integer)
                            {
                                // When setting the property on the reference object fails, the
                                // fallback loads a Beam with the same identifier and sets the
                                // property on that object instead.
                                if (!objData.referenceModelObject.SetUserProperty(UDA.UDA_Names[i], objData.ObjectUdaList[i].Value))
                                {
                                    Beam temporaryObject = new Beam();
                                    temporaryObject.Identifier.ID = objData.referenceModelObject.Identifier.ID;
                                    temporaryObject.Select();
                                    temporaryObject.SetUserProperty(UDA.UDA_Names[i], objData.ObjectUdaList[i].Value);
                                }
                            }
                            else //(int)
                            {
                                int newIntValue = 0;

                                // An integer field whose text does not parse is skipped quietly
                                // rather than written as zero.
                                if (int.TryParse(objData.ObjectUdaList[i].Value, out newIntValue))
                                {
                                    if (!objData.referenceModelObject.SetUserProperty(UDA.UDA_Names[i], newIntValue))
                                    {
                                        Beam temporaryObject = new Beam();
                                        temporaryObject.Identifier.ID = objData.referenceModelObject.Identifier.ID;
                                        temporaryObject.Select();
                                        temporaryObject.SetUserProperty(UDA.UDA_Names[i], newIntValue);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }
                else if(objData.ObjectUdaList[i].Type == UDA.UdaType.Date) //Date
                {
                    try
                    {
                        // The actual start and end mount dates are written only while the model
                        // has no value for them yet, so a stored mount date is never replaced.
                        if (i == (int)UDA.UdaIndexes.ACTUAL_END_MOUNT || i == (int)UDA.UdaIndexes.ACTUAL_START_MOUNT)
                        {
                            if (objData.PreviousObjectUdaList[i].Value != null && objData.PreviousObjectUdaList[i].Value != string.Empty)
                                continue;
                        }
                        // An empty or unparsable date throws here and the catch skips the field.
                        // This means a blank date never overwrites a date in the model.
                        DateTime dt = DateTime.Parse(objData.ObjectUdaList[i].Value);
                        // Dates are stored as whole seconds since RFIDObjectData.startTime. For
                        // example, a date one hour after startTime is written as 3600.
                        TimeSpan TimeSinceStart = new TimeSpan(dt.Subtract(RFIDObjectData.startTime).Ticks);
                        if (objData.PreviousObjectUdaList[i].Value != objData.ObjectUdaList[i].Value)
                        {
                            if (!objData.referenceModelObject.SetUserProperty(UDA.UDA_Names[i], (int)TimeSinceStart.TotalSeconds))
                            {
                                Beam temporaryObject = new Beam();
                                temporaryObject.Identifier.ID = objData.referenceModelObject.Identifier.ID;
                                temporaryObject.Select();
                                temporaryObject.SetUserProperty(UDA.UDA_Names[i], (int)TimeSinceStart.TotalSeconds);
                            }
                        }
                    }
                    catch (Exception){}
                }
            }      
        }

        /// <summary>
        /// Empties the current working list in place, so any caller holding the list from
        /// ReferenceObjectsData sees it emptied too.
        /// </summary>
        public void ClearReferenceObjectsData()
        {
            objectsData.Clear();
        }

        /// <summary>
        /// Gathers every reference model loaded in the model, skipping any enumerated object that
        /// is not a ReferenceModel.
        /// </summary>
        private List<ReferenceModel> GetTeklaListOfReferenceModels()
        {
            Model m = new Model();
            Tekla.Structures.Model.ModelObjectSelector selector = m.GetModelObjectSelector();
            ModelObjectEnumerator e = selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.REFERENCE_MODEL);

            List<ReferenceModel> listRefModels = new List<ReferenceModel>();
            foreach (ModelObject tmp in e)
            {
                ReferenceModel tmpRef = tmp as ReferenceModel;
                if (tmpRef != null)
                {
                    listRefModels.Add(tmpRef);
                }
            }
            return listRefModels;
        }
        
        /// <summary>
        /// Rebuilds objectsData from the children of every loaded reference model, keeping the
        /// records that pass the filter.
        /// </summary>
        private void ImportModifiedOrAllObjectsIntoMemory(BackgroundWorker bckgWorker, ObjectFilter filter)
        {
            double progress = 0;
            int percentageValue = 0;
            double objectCount = 0;

            Model m = new Model();
            Tekla.Structures.Model.ModelObjectSelector selector;
            selector = m.GetModelObjectSelector();          
            ModelObjectEnumerator e = selector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.REFERENCE_MODEL);
            objectsData = new List<RFIDObjectData>();

            foreach (ModelObject tmp in e)
            {
                ReferenceModel tmpRef = tmp as ReferenceModel;
                // Check that the item is of type Reference Model
                if (tmpRef != null)
                {
                    ModelObjectEnumerator refModelEnum=tmpRef.GetChildren();
                    refModelEnum.SelectInstances = false;
                    // The progress counters restart for each reference model, so the bar runs from
                    // 0 to 100% once per model.
                    objectCount = refModelEnum.GetSize() - 1;
                    progress = 0;
                    percentageValue = 0;
                    // This check also stops the outer loop after the inner loop breaks on a
                    // cancellation, because the next reference model reaches it straight away.
                    if (bckgWorker.CancellationPending)
                        break;
                    foreach (ModelObject modelObj in refModelEnum)
                    {
                        if (modelObj is ReferenceModelObject)
                        {
                            RFIDObjectData objData = RFIDObjectData.GetDataFromReferenceModelObject((ReferenceModelObject)modelObj);
                            if (bckgWorker.CancellationPending)
                                break;
                            if (filter(objData))
                            {
                                objectsData.Add(objData);
                            }
                        }
                        percentageValue = (int)((progress / objectCount) * 100);
                        bckgWorker.ReportProgress(percentageValue);
                        progress = progress + 1;
                    }                    
                }
            }
        }

        /// <summary>
        /// The tags are positions in objectsData, so they are only valid against the list loaded
        /// when they were taken. The matching model objects are selected in the UI, with an
        /// optional zoom.
        /// </summary>
        public void HighlightObject(List<int> selectedObjectsTags, bool doZoom)
        {
            Tekla.Structures.Model.UI.ModelObjectSelector modelObjSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();

            List<ReferenceModelObject> foundReferenceModelObjects = new List<ReferenceModelObject>();

            foreach (int index in selectedObjectsTags)
            {
                foundReferenceModelObjects.Add(objectsData[index].referenceModelObject);
            }
            
            modelObjSelector.Select(new ArrayList(foundReferenceModelObjects));

            // An empty tag list clears the selection, and the zoom is skipped so that no inverted,
            // empty box is passed to the view.
            if (doZoom)
            {
                if (foundReferenceModelObjects.Count > 0)
                    ViewHandler.ZoomToBoundingBox(GetAABBOfListOfModelObjects(foundReferenceModelObjects));
            }
        }

        /// <summary>
        /// Adds objects grouped by yard, following the order of availableYards. A yard that is
        /// listed twice adds its objects twice.
        /// </summary>
        private void FillListReferenceModelObjectByYardId(List<ReferenceModelObject> selectedModelObjects, List<string> availableYards, List<RFIDObjectData> availableRefObjectsData, int yardIdIndex)
        {
            foreach (string yard in availableYards)
            {
                foreach (RFIDObjectData obj in availableRefObjectsData)
                {
                    if (obj.ObjectUdaList[yardIdIndex].Value == yard)
                    {
                        selectedModelObjects.Add(obj.referenceModelObject);
                    }
                }
            }
        }

        /// <summary>
        /// Each tag is a decimal index into availableRefObjectsData. int.Parse throws on text that
        /// is not a number, and an index outside the list throws as well.
        /// </summary>
        private void FillListReferenceModelObjectByIndex(List<ReferenceModelObject> selectedModelObjects, List<RFIDObjectData> availableRefObjectsData, List<string> selectedObjectsTags)
        {
            for (int i = 0; i < selectedObjectsTags.Count; i++)
            {
                string str = selectedObjectsTags[i];
                RFIDObjectData modelObj = availableRefObjectsData[int.Parse(str)];

                ReferenceModelObject refModOb = modelObj.referenceModelObject;
                selectedModelObjects.Add(refModOb);
            }
        }

        /// <summary>
        /// Merges the boxes of all given objects into a single box. It starts inverted, with the
        /// minimum at double.MaxValue and the maximum at double.MinValue, so an empty list returns
        /// that inverted box unchanged.
        /// </summary>
        private AABB GetAABBOfListOfModelObjects(List<ReferenceModelObject> selectedModelObjects)
        {
            AABB instTotalBBox = new AABB();
            instTotalBBox.MinPoint = new Point(double.MaxValue, double.MaxValue, double.MaxValue);
            instTotalBBox.MaxPoint = new Point(double.MinValue, double.MinValue, double.MinValue);

            foreach (ReferenceModelObject selectedModelObject in selectedModelObjects)
            {
                AABB instBBox=GetAABBOfModelObject(selectedModelObject);

                if (Compare.GT(instBBox.MaxPoint.X, instTotalBBox.MaxPoint.X))
                    instTotalBBox.MaxPoint.X = instBBox.MaxPoint.X;
                if (Compare.GT(instBBox.MaxPoint.Y, instTotalBBox.MaxPoint.Y))
                    instTotalBBox.MaxPoint.Y = instBBox.MaxPoint.Y;
                if (Compare.GT(instBBox.MaxPoint.Z, instTotalBBox.MaxPoint.Z))
                    instTotalBBox.MaxPoint.Z = instBBox.MaxPoint.Z;
                if (Compare.LT(instBBox.MinPoint.X, instTotalBBox.MinPoint.X))
                    instTotalBBox.MinPoint.X = instBBox.MinPoint.X;
                if (Compare.LT(instBBox.MinPoint.Y, instTotalBBox.MinPoint.Y))
                    instTotalBBox.MinPoint.Y = instBBox.MinPoint.Y;
                if (Compare.LT(instBBox.MinPoint.Z, instTotalBBox.MinPoint.Z))
                    instTotalBBox.MinPoint.Z = instBBox.MinPoint.Z;
            }
            return instTotalBBox;
        }

        /// <summary>
        /// Picks a bounding-box source by exact runtime type, so a subclass does not match a branch
        /// for its base type. Reference models and reference objects read their BOUNDING_BOX_*
        /// report properties. Pours and plain parts use their solid's extremes, and assemblies
        /// merge the solids of every collected part.
        /// </summary>
        private AABB GetAABBOfModelObject(ModelObject modelObject)
        {
            AABB instBBox = new AABB();
            instBBox.MinPoint = new Point(double.MaxValue, double.MaxValue, double.MaxValue);
            instBBox.MaxPoint = new Point(double.MinValue, double.MinValue, double.MinValue);

            Type modelObjectType = modelObject.GetType();
            Point minInstPoint = new Point(double.MaxValue, double.MaxValue, double.MaxValue);  
            Point maxInstPoint = new Point(double.MinValue, double.MinValue, double.MinValue);
            // A report property that cannot be read leaves its coordinate at the inverted starting
            // value.
            if (modelObjectType == typeof(ReferenceModel))
            {
                ReferenceModel refModel = (ReferenceModel)modelObject;
                refModel.GetReportProperty("BOUNDING_BOX_MAX_X", ref maxInstPoint.X);
                refModel.GetReportProperty("BOUNDING_BOX_MAX_Y", ref maxInstPoint.Y);
                refModel.GetReportProperty("BOUNDING_BOX_MAX_Z", ref maxInstPoint.Z);
                refModel.GetReportProperty("BOUNDING_BOX_MIN_X", ref minInstPoint.X);
                refModel.GetReportProperty("BOUNDING_BOX_MIN_Y", ref minInstPoint.Y);
                refModel.GetReportProperty("BOUNDING_BOX_MIN_Z", ref minInstPoint.Z);
            }
            else if (modelObjectType == typeof(ReferenceModelObject))
            {
                ReferenceModelObject refObject = (ReferenceModelObject)modelObject;
                refObject.GetReportProperty("BOUNDING_BOX_MAX_X", ref maxInstPoint.X);
                refObject.GetReportProperty("BOUNDING_BOX_MAX_Y", ref maxInstPoint.Y);
                refObject.GetReportProperty("BOUNDING_BOX_MAX_Z", ref maxInstPoint.Z);
                refObject.GetReportProperty("BOUNDING_BOX_MIN_X", ref minInstPoint.X);
                refObject.GetReportProperty("BOUNDING_BOX_MIN_Y", ref minInstPoint.Y);
                refObject.GetReportProperty("BOUNDING_BOX_MIN_Z", ref minInstPoint.Z);
            }
            else if (modelObjectType == typeof(PourObject))
            {
                PourObject pourObj = (PourObject)modelObject;
                
                Solid s = pourObj.GetSolid();
                minInstPoint = s.MinimumPoint;
                maxInstPoint = s.MaximumPoint;
            }
            else if (modelObjectType == typeof(Assembly))
            {
                // The assembly's parts are merged straight into instBBox. The min and max instance
                // points stay inverted, so the merge at the end leaves this result as it is.
                Assembly assembly = (Assembly)modelObject;
                List<Part> parts=new List<Part>();
                CollectPartsFromAssembly(assembly, ref parts);

                foreach (Part partTmp in parts)
                {
                    Solid s = partTmp.GetSolid();

                    if (Compare.GT(s.MaximumPoint.X, instBBox.MaxPoint.X))
                        instBBox.MaxPoint.X = s.MaximumPoint.X;
                    if (Compare.GT(s.MaximumPoint.Y, instBBox.MaxPoint.Y))
                        instBBox.MaxPoint.Y = s.MaximumPoint.Y;
                    if (Compare.GT(s.MaximumPoint.Z, instBBox.MaxPoint.Z))
                        instBBox.MaxPoint.Z = s.MaximumPoint.Z;

                    if (Compare.LT(s.MinimumPoint.X, instBBox.MinPoint.X))
                        instBBox.MinPoint.X = s.MinimumPoint.X;
                    if (Compare.LT(s.MinimumPoint.Y, instBBox.MinPoint.Y))
                        instBBox.MinPoint.Y = s.MinimumPoint.Y;
                    if (Compare.LT(s.MinimumPoint.Z, instBBox.MinPoint.Z))
                        instBBox.MinPoint.Z = s.MinimumPoint.Z;
                }


            }
            else
            {
                // Any type not matched above is cast to Part, so an object of another type throws
                // InvalidCastException here.
                Part part = (Part)modelObject;
                Solid s = part.GetSolid();
                minInstPoint = s.MinimumPoint;
                maxInstPoint = s.MaximumPoint;
            }

            // The single box read above is merged into the inverted starting box, which simply
            // copies it over for every branch except the assembly branch.
            if (Compare.GT(maxInstPoint.X, instBBox.MaxPoint.X))
                instBBox.MaxPoint.X = maxInstPoint.X;
            if (Compare.GT(maxInstPoint.Y, instBBox.MaxPoint.Y))
                instBBox.MaxPoint.Y = maxInstPoint.Y;
            if (Compare.GT(maxInstPoint.Z, instBBox.MaxPoint.Z))
                instBBox.MaxPoint.Z = maxInstPoint.Z;
            if (Compare.LT(minInstPoint.X, instBBox.MinPoint.X))
                instBBox.MinPoint.X = minInstPoint.X;
            if (Compare.LT(minInstPoint.Y, instBBox.MinPoint.Y))
                instBBox.MinPoint.Y = minInstPoint.Y;
            if (Compare.LT(minInstPoint.Z, instBBox.MinPoint.Z))
                instBBox.MinPoint.Z = minInstPoint.Z;

            return instBBox;
        }

        /// <summary>
        /// Walks an assembly recursively and appends its parts to list, recursing into nested
        /// assemblies. It covers the main part, the sub-assemblies, the children and the
        /// secondaries.
        /// </summary>
        internal void CollectPartsFromAssembly(Assembly assembly, ref List<Part> list)
        {
            var mainPart = assembly.GetMainPart();
            Type modType = mainPart.GetType();
            // Only the exact types Beam, ContourPlate, PolyBeam and Part are added, so other part
            // types are left out of the bounding box.
            if (modType == typeof(Beam) || modType == typeof(ContourPlate) || modType == typeof(PolyBeam) || modType == typeof(Part))
                list.Add((Part)mainPart);
            else if (modType == typeof(Assembly))
                CollectPartsFromAssembly((Assembly)mainPart, ref list);

            foreach (var subAssemblyTmp in assembly.GetSubAssemblies())
            {
                modType = subAssemblyTmp.GetType();
                if (modType == typeof(Assembly))
                    CollectPartsFromAssembly((Assembly)subAssemblyTmp, ref list);
                else if (modType == typeof(Beam) || modType == typeof(ContourPlate) || modType == typeof(PolyBeam) || modType == typeof(Part))
                    list.Add((Part)subAssemblyTmp);
            }
            // An exception raised while reading or adding a child skips only that child and does
            // not stop the walk.
            ModelObjectEnumerator children = assembly.GetChildren();
            while (children.MoveNext())
            {
                try
                {
                    if (children.Current != null)
                    {
                        modType = children.Current.GetType();
                        if (modType == typeof(Beam) || modType == typeof(ContourPlate) || modType == typeof(PolyBeam) || modType == typeof(Part))
                            list.Add((Part)children.Current);
                        else if (modType == typeof(Assembly))
                            CollectPartsFromAssembly((Assembly)children.Current, ref list);
                    }
                }
                catch
                { }
            }

            // A part that shows up both as a child and as a secondary is added once for each,
            // which does not change the merged box.
            foreach (var secondaryTmp in assembly.GetSecondaries())
            {
                modType = secondaryTmp.GetType();
                if (modType == typeof(Assembly))
                    CollectPartsFromAssembly((Assembly)secondaryTmp, ref list);
                else if (modType == typeof(Beam) || modType == typeof(ContourPlate) || modType == typeof(PolyBeam) || modType == typeof(Part))
                    list.Add((Part)secondaryTmp);
            }
        }
    }
}
