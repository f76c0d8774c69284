namespace CS_RFID_Export_Import_ML028
{
	/// <summary>
	/// RFIDConstants class
	/// </summary>
	public static class RFIDConstants
	{
		/// <summary>
		/// centerOfGravityType enumerator
		/// </summary>
		public enum COGSortType
		{
			/// <summary>
			/// Sorted by x direction
			/// </summary>
			X,

			/// <summary>
			/// Sorted by y direction
			/// </summary>
			Y,

			/// <summary>
			/// Sorted by z direction
			/// </summary>
			Z
		}

		/// <summary>
		/// log text color code
		/// </summary>
		public enum eventType
		{
			INFO,
			ERROR
		}

		/// <summary>
		/// Directory to save processed files
		/// </summary>
		public const string processedFilesDirectoryName = "Processed";

		/// <summary>
		/// File extension
		/// </summary>
		public const string fileExtension = ".csv";

		/// <summary>
		/// Log file name
		/// </summary>
		public const string logFileName = "CS_RFID_Export_Import_(ML028)";

		/// <summary>
		/// Log file extension
		/// </summary>
		public const string logFileExtension = ".log";

		/// <summary>
		/// Index value for empty index
		/// </summary>
		public const int emptyIndex = -1;

		/// <summary>
		/// Index position of ACN number text in csv file
		/// </summary>
		public const int ACNIndex = 0;

		/// <summary>
		/// Index position of RFID text in csv file
		/// </summary>
		public const int RFIDIndex = 1;

		/// <summary>
		/// Index position of Assembly number text in csv file
		/// </summary>
		public const int assemblyNrIndex = 2;

		/// <summary>
		/// Index position of Block number text in csv file
		/// </summary>
		public const int blockNrIndex = 3;

		/// <summary>
		/// Index position of House number text in csv file
		/// </summary>
		public const int houseNrIndex = 4;

		/// <summary>
		/// Index position of Assembly name text in csv file
		/// </summary>
		public const int assemblyNameIndex = 6;

		/// <summary>
		/// Index position of PlanedStart text in csv file
		/// </summary>
		public const int planedStartIndex = 7;

		/// <summary>
		/// Index position of ActualStartMount text in csv file
		/// </summary>
		public const int actualStartMountIndex = 9;

		/// <summary>
		/// Index position of ActualEndMount text in csv file
		/// </summary>
		public const int actualEndMountIndex = 10;

		/// <summary>
		/// Default timer tick interval in miliseconds
		/// </summary>
		public const int defaultTickInterval = 1000;

		/// <summary>
		/// Default timer tick hours for automatic datatbase update interval
		/// </summary>
		public const int defaultImportInterval = 60;

		/// <summary>
		/// Getting selected objects
		/// </summary>
		public const int selectedParts = 1;

		/// <summary>
		/// Rfid Code Length
		/// </summary>
		public const int rfidRecordLength = 15;

		public const string abortString = "albl_Abort";

		public const string importString = "albl_Import";

		public const string exportString = "albl_Export";

		public const string fileDialogTitle = "albl_Select_a_file";

		public const string exportStart = "albl_Export_has_started";

		public const string importStart = "albl_Import_has_started";

		public const string importCSV = "albl_Importing_CSV";

		public const string autoUpdateStart = "albl_Automatic_update_has_started";

		public const string updateUDA = "albl_Updating_UDA_in_TS";

		public const string updateStart = "albl_Update_has_started";

		public const string idleString = "albl_Idle";

		public const string autoUpdateFinish = "albl_Automatic_update_has_finished";

		public const string importAborted = "albl_Import_has_been_aborted";

		public const string updateFinish = "albl_Update_has_finished";

		public const string exportFinish = "albl_Export_has_finished";

		public const string exportAborted = "albl_Export_has_been_aborted";

		public const string importFinish = "albl_Import_has_finished";
	}
}
