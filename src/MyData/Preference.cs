/*
 * Holds the settings for a pipeline that turns spreadsheets into generated data: folder paths for
 * source spreadsheets, generated SQLite query files, data files and scripts; the row and column
 * indices that describe the spreadsheet layout; and text templates for generated classes. Paths
 * come in two forms. Strings beginning with "Assets/" are project-relative and returned unchanged.
 * Strings beginning with "/" are turned into absolute paths by prefixing Application.dataPath on
 * every read. The layout indices and templates are serialized, so values saved on the component in
 * the Inspector replace the initializers written here.
 */
namespace MyData
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Being a MonoBehaviour, the settings live on a component instance, and its getters only
	/// return stored or concatenated values.
	/// </summary>
	public class Preference : MonoBehaviour
	{
		// Table excel directory path.
		private string 
			tableExcelDirectoryPath_ = "Assets/2_Etc/MyData/MyResources/Excel/Table/"; 
		/// <summary>
		/// The full-path variant leaves out "Assets" because Application.dataPath already ends at
		/// the project's Assets folder in the editor. With dataPath "C:/Proj/Assets" the getter
		/// yields "C:/Proj/Assets/2_Etc/MyData/MyResources/Excel/Table/".
		/// </summary>
		private string 
			tableExcelDirectoryFullPath_ = "/2_Etc/MyData/MyResources/Excel/Table/"; 

		// EnumType excel directory path.
		private string 
			enumTypeExcelDirectoryPath_ = "Assets/2_Etc/MyData/MyResources/Excel/EnumType/"; 
		private string 
			enumTypeExcelDirectoryFullPath_ = "/2_Etc/MyData/MyResources/Excel/EnumType/"; 

		// Query directory path.
		private static string 
			queryDirectoryRootPath_ = "/2_Etc/MyData/Generated/Resources/SqliteQuery/";
		/// <summary>
		/// Each query subfolder is built from queryDirectoryRootPath_ in its initializer, which
		/// only compiles because that root is static; C# instance field initializers cannot read
		/// other instance fields. Every subfolder ends in "/" so a file name can be appended
		/// directly.
		/// </summary>
		private string 
			createTableQueryDirectoryPath_ = queryDirectoryRootPath_ + "CreateTable/"; 
		private string 
			dropTableQueryDirectoryPath_ = queryDirectoryRootPath_ + "DropTable/"; 
		private string 
			insertQueryDirectoryPath_ = queryDirectoryRootPath_ + "Insert/"; 
		private string 
			selectQueryDirectoryPath_ = queryDirectoryRootPath_ + "Select/"; 
		private string 
			selectSingleKeyQueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey/";
		private string 
			selectDoubleKeyQueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectDoubleKey/";
		private string 
			selectTripleKeyQueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectTripleKey/";
		/// <summary>
		/// These subfolders follow the same root-plus-name pattern, with the folder name matching
		/// the field name.
		/// </summary>
		private string 
			selectSingleKey_1_of_2_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey_1_of_2/"; 
		private string 
			selectSingleKey_2_of_2_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey_2_of_2/"; 
		private string 
			selectSingleKey_1_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey_1_of_3/"; 
		private string 
			selectSingleKey_2_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey_2_of_3/"; 
		private string 
			selectSingleKey_3_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectSingleKey_3_of_3/"; 
		private string 
			selectDoubleKey_1_2_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectDoubleKey_1_2_of_3/"; 
		private string 
			selectDoubleKey_1_3_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectDoubleKey_1_3_of_3/"; 
		private string 
			selectDoubleKey_2_3_of_3_QueryDirectoryPath_ = queryDirectoryRootPath_ + "SelectDoubleKey_2_3_of_3/"; 

		// Data directory path.
		private string 
			dataDirectoryPath_ = "/2_Etc/MyData/Generated/Resources/Data/";

		// String data directory path.
		private string 
			stringdataDirectoryPath_ = "/Resources_Bundle/String/";

		// Data file extension.
		private string 
			queryFileExtension_ = "txt";

		// DataClass directory path
		private string 
			dataClassDirectoryPath_ = "Assets/2_Etc/MyData/Generated/Script/Class/"; 
		/// <summary>
		/// Unlike the other generated-class folder, this one sits outside the 2_Etc/MyData tree,
		/// though it is still project-relative.
		/// </summary>
		private string 
			dataClassWebDirectoryPath_ = "Assets/0_Game/Scripts/dratedex/WebPlayer/Class/"; 

		// Misc directory path.
		private string 
			miscDirectoryPath_ = "Assets/2_Etc/MyData/Generated/Script/Misc/"; 

		// EnumType file name.
		private string 
			enumTypeFileName_ = "EnumType.cs";

		// Script file extension.
		private string 
			scriptFileExtension_ = "cs"; 

		// Data version file path.
		private string 
			dataVersionFilePath_ = "AssetBundles/DataVersion.txt";


		// Table excel information.
		[SerializeField]
		private int 
			tableExcelKeyTypeRow_ = 1; 
		/// <summary>
		/// By default the first five rows hold key type, reference table, reference table key, data
		/// type and column name, and data begins at row 6. Because these fields are serialized, the
		/// values saved on the component win over these defaults.
		/// </summary>
		[SerializeField]
		private int 
			tableExcelReferenceTableRow_ = 2;
		[SerializeField]
		private int 
			tableExcelReferenceTableKeyRow_ = 3;
		[SerializeField]
		private int 
			tableExcelDataTypeRow_ = 4;
		[SerializeField]
		private int 
			tableExcelColumnNameRow_ = 5;
		[SerializeField]
		private int 
			tableExcelDataStartRow_ = 6;
		/// <summary>
		/// The default data start column is 1, so the same index setting applies to every row read
		/// from the table sheet.
		/// </summary>
		[SerializeField]
		private int 
			tableExcelDataStartColumn_ = 1;

		// EnumType excel information.
		[SerializeField]
		private int 
			enumTypeExcelColumnNameRow_ = 1; 
		/// <summary>
		/// The enum type sheet has a simpler layout: column names in row 1 and data from row 2.
		/// </summary>
		[SerializeField]
		private int 
			enumTypeExcelDataStartRow_ = 2; 


		// Class and sqlite template file.
		[SerializeField]
		private TextAsset 
			dataClassTemplate_ = null;
		/// <summary>
		/// All templates start as null and have to be assigned in the Inspector. Each
		/// Get...StringFormat method reads .text directly, so requesting an unassigned template
		/// throws.
		/// </summary>
		[SerializeField]
		private TextAsset 
			enumTypeTemplate_ = null;
		[SerializeField]
		private TextAsset 
			singleKeyDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			doubleKeyDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			tripleKeyDataClassTemplate_ = null;

		/// <summary>
		/// A second set of single, double and triple key templates, read by the
		/// Get...WebDataClassStringFormat methods.
		/// </summary>
		[SerializeField]
		private TextAsset 
			singleKeyWebDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			doubleKeyWebDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			tripleKeyWebDataClassTemplate_ = null;

		/// <summary>
		/// A third key-count set under the WebLan name, read by the
		/// Get...WebLanguageDataClassStringFormat methods.
		/// </summary>
		[SerializeField]
		private TextAsset 
			singleKeyWebLanDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			doubleKeyWebLanDataClassTemplate_ = null;
		[SerializeField]
		private TextAsset 
			tripleKeyWebLanDataClassTemplate_ = null;

		/// <summary>
		/// A standalone template that is not tied to a key count.
		/// </summary>
		[SerializeField]
		private TextAsset 
			initWebDataClassTemplate_ = null;

		/**
		 * @brief Getter, Setter.
		 */
		public string TableExcelDirectoryPath
		{
			// Returns the project-relative form unchanged, while TableExcelDirectoryFullPath gives
			// the absolute form of the same folder.
			get{return tableExcelDirectoryPath_;}
		}
		public string TableExcelDirectoryFullPath
		{
			// The path is concatenated again on each access rather than cached, so it always
			// reflects the current Application.dataPath.
			get{return Application.dataPath + tableExcelDirectoryFullPath_;}
		}
		public string EnumTypeExcelDirectoryPath
		{
			get{return enumTypeExcelDirectoryPath_;}
		}
		public string EnumTypeExcelDirectoryFullPath
		{
			get{return Application.dataPath + enumTypeExcelDirectoryFullPath_;}
		}
		public string DataClassDirectoryPath
		{
			get{return dataClassDirectoryPath_;}
		}
		public string DataClassWebDirectoryPath
		{
			get{return dataClassWebDirectoryPath_;}
		}
		public string MiscDirectoryPath
		{
			get{return miscDirectoryPath_;}
		}
		public string EnumTypeFileName
		{
			get{return enumTypeFileName_;}
		}
		public string ScriptFileExtension
		{
			get{return scriptFileExtension_;}
		}
		/// <summary>
		/// The layout getters expose the serialized values as they are; no range or ordering check
		/// is made between header rows and data rows.
		/// </summary>
		public int TableExcelKeyTypeRow
		{
			get{return tableExcelKeyTypeRow_;}
		}
		public int TableExcelReferenceTableRow
		{
			get{return tableExcelReferenceTableRow_;}
		}
		public int TableExcelReferenceTableKeyRow
		{
			get{return tableExcelReferenceTableKeyRow_;}
		}
		public int TableExcelDataTypeRow
		{
			get{return tableExcelDataTypeRow_;}
		}
		public int TableExcelColumnNameRow
		{
			get{return tableExcelColumnNameRow_;}
		}
		public int TableExcelDataStartRow
		{
			get{return tableExcelDataStartRow_;}
		}
		public int TableExcelDataStartColumn
		{
			get{return tableExcelDataStartColumn_;}
		}
		public int EnumTypeExcelColumnNameRow
		{
			get{return enumTypeExcelColumnNameRow_;}
		}
		public int EnumTypeExcelDataStartRow
		{
			get{return enumTypeExcelDataStartRow_;}
		}


		/**
		 * @brief Return class template string format.
		 */
		public string GetDataClassStringFormat()
		{
			// Returns the template's whole text content, with no parsing or substitution done
			// here.
			return dataClassTemplate_.text;
		}
		public string GetEnumTypeStringFormat()
		{
			return enumTypeTemplate_.text;
		}
		public string GetSingleDataClassStringFormat()
		{
			return singleKeyDataClassTemplate_.text;
		}
		public string GetDoubleDataClassStringFormat()
		{
			return doubleKeyDataClassTemplate_.text;
		}
		public string GetTripleDataClassStringFormat()
		{
			return tripleKeyDataClassTemplate_.text;
		}

		/// <summary>
		/// These three follow the same pattern as the key-count getters above, each returning its
		/// assigned template's text.
		/// </summary>
		public string GetSingleWebDataClassStringFormat()
		{
			return singleKeyWebDataClassTemplate_.text;
		}
		public string GetDoubleWebDataClassStringFormat()
		{
			return doubleKeyWebDataClassTemplate_.text;
		}
		public string GetTripleWebDataClassStringFormat()
		{
			return tripleKeyWebDataClassTemplate_.text;
		}

		public string GetSingleWebLanguageDataClassStringFormat()
		{
			return singleKeyWebLanDataClassTemplate_.text;
		}
		public string GetDoubleWebLanguageDataClassStringFormat()
		{
			return doubleKeyWebLanDataClassTemplate_.text;
		}
		public string GetTripleWebLanguageDataClassStringFormat()
		{
			return tripleKeyWebLanDataClassTemplate_.text;
		}

		/// <summary>
		/// Like the others, this throws if initWebDataClassTemplate_ was not assigned.
		/// </summary>
		public string GetInitWebDataClassStringFormat()
		{
			return initWebDataClassTemplate_.text;
		}

		#region for Query
		public string QueryDirectoryRootPath
		{
			// The result keeps the trailing slash of the static root, so subfolder or file names
			// can be appended to it directly.
			get{return Application.dataPath + queryDirectoryRootPath_;}
		}
		public string CreateTableQueryDirectoryPath
		{
			// Each query path getter prefixes Application.dataPath to the matching subfolder
			// field. For example, "C:/Proj/Assets" becomes
			// "C:/Proj/Assets/2_Etc/MyData/Generated/Resources/SqliteQuery/CreateTable/".
			get{return Application.dataPath + createTableQueryDirectoryPath_;}
		}
		public string DropTableQueryDirectoryPath
		{
			get{return Application.dataPath + dropTableQueryDirectoryPath_;}
		}
		public string InsertQueryDirectoryPath
		{
			get{return Application.dataPath + insertQueryDirectoryPath_;}
		}
		public string SelectQueryDirectoryPath
		{
			get{return Application.dataPath + selectQueryDirectoryPath_;}
		}
		public string SelectSingleKeyQueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKeyQueryDirectoryPath_;}
		}
		public string SelectDoubleKeyQueryDirectoryPath
		{
			get{return Application.dataPath + selectDoubleKeyQueryDirectoryPath_;}
		}
		public string SelectTripleKeyQueryDirectoryPath
		{
			get{return Application.dataPath + selectTripleKeyQueryDirectoryPath_;}
		}
		public string SelectSingleKey_1_of_2_QueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKey_1_of_2_QueryDirectoryPath_;}
		}
		public string SelectSingleKey_2_of_2_QueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKey_2_of_2_QueryDirectoryPath_;}
		}
		public string SelectSingleKey_1_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKey_1_of_3_QueryDirectoryPath_;}
		}
		public string SelectSingleKey_2_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKey_2_of_3_QueryDirectoryPath_;}
		}
		public string SelectSingleKey_3_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectSingleKey_3_of_3_QueryDirectoryPath_;}
		}
		public string SelectDoubleKey_1_2_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectDoubleKey_1_2_of_3_QueryDirectoryPath_;}
		}
		public string SelectDoubleKey_1_3_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectDoubleKey_1_3_of_3_QueryDirectoryPath_;}
		}
		public string SelectDoubleKey_2_3_of_3_QueryDirectoryPath
		{
			get{return Application.dataPath + selectDoubleKey_2_3_of_3_QueryDirectoryPath_;}
		}
		#endregion
		public string DataDirectoryPath
		{
			// The absolute data folder sits beside the query root, under the same
			// Generated/Resources parent.
			get{return Application.dataPath + dataDirectoryPath_;}
		}
		public string StringdataDirectoryPath
		{
			// This folder is outside the 2_Etc tree but is made absolute the same way.
			get{return Application.dataPath + stringdataDirectoryPath_;}
		}
		public string QueryFileExtension
		{
			// The extension is stored without a leading dot.
			get{return queryFileExtension_;}
		}
		public string DataVersionFilePath
		{
			// Returned unchanged: this path neither starts with "Assets/" nor gets the dataPath
			// prefix, unlike every other path in this class.
			get{return dataVersionFilePath_;}
		}
	}//public class Preference : MonoBehaviour
}//namespace MyData
