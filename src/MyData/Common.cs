/*
 * Holds shared paths and tables that map SQLite type names to C# type names. The database paths
 * say where the SQLite file is written and read, and the query directory paths all branch off one
 * root. SqliteTypeNameToCSharpTypeName uses the type tables to map a column type name onto int,
 * float, bool or string. Coordinate is a mutable row and column pair, and CoordinateComparer lets
 * it serve as a key in hashed collections by comparing both fields.
 */
namespace MyData
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	/**
	 * @brief Provides commonly used classes and consts.
	 */
	public class Common
	{
		// File path to write by sqlite.
		public static readonly string WriteDbFilePath = System.Environment.CurrentDirectory.Replace('\\', '/') + "/AssetBundles/SqliteData.db";
		/// <summary>
		/// Unlike its neighbours this path is not readonly, so other code can reassign it; it is
		/// built from Application.persistentDataPath once, when the class is first initialised.
		/// </summary>
		public static string DbFilePath = Application.persistentDataPath + "/SqliteData.db";
		public static readonly string UpdateDBFilePath = "SqliteData.db";

		// Query resources directory path.
		public static readonly string QueryResourcesDirectoryRootPath 
			= "SqliteQuery/";
		/// <summary>
		/// Each query directory is the root plus a subfolder, so this one becomes
		/// "SqliteQuery/CreateTable/"; changing the root moves every one of them.
		/// </summary>
		public static readonly string CreateTableQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "CreateTable/";
		public static readonly string DropTableQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "DropTable/";
		public static readonly string InsertQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "Insert/";
		public static readonly string SelectQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "Select/";
		public static readonly string SelectSingleKeyQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey/";
		public static readonly string SelectDoubleKeyQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectDoubleKey/";
		public static readonly string SelectTripleKeyQueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectTripleKey/";
		public static readonly string SelectSingleKey_1_of_2_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey_1_of_2/";
		public static readonly string SelectSingleKey_2_of_2_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey_2_of_2/";
		public static readonly string SelectSingleKey_1_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey_1_of_3/";
		public static readonly string SelectSingleKey_2_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey_2_of_3/";
		public static readonly string SelectSingleKey_3_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectSingleKey_3_of_3/";
		public static readonly string SelectDoubleKey_1_2_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectDoubleKey_1_2_of_3/";
		public static readonly string SelectDoubleKey_1_3_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectDoubleKey_1_3_of_3/";
		public static readonly string SelectDoubleKey_2_3_of_3_QueryResourcesDirectoryPath 
			= QueryResourcesDirectoryRootPath + "SelectDoubleKey_2_3_of_3/";

		// Data version resource path.
		public static readonly string DataVersionTextAssetPath
			= "DataVersion";
		public static readonly string DataVersionSaveKey
			= "MyData.DataVersion";

		// Data resources directory path.
		public static readonly string DataResourcesDirectoryPath 
			= "Data/";

		// DataClass name.
		public static readonly string DataScriptNamespaceName
			= "MyData.Data";

		// Sqlite data type name.
		public static readonly string SqliteEnumTypeName = "INT";

		public static readonly string CSharpIntTypeName = "int";
		/// <summary>
		/// Matching is exact and case-sensitive, so "integer" or "INT(11)" finds no entry, and
		/// "UNSIGNED BIG INT" only matches with single spaces.
		/// </summary>
		public static readonly string[] SqliteIntTypeNames = {"INT",
															  "INTEGER",
															  "TINYINT",
															  "SMALLINT",
															  "MEDIUMINT",
															  "BIGINT",
															  "UNSIGNED BIG INT",
															  "INT2",
															  "INT8"};

		public static readonly string CSharpFloatTypeName = "float";
		public static readonly string[] SqliteFloatTypeNames = {"REAL"};

		public static readonly string CSharpBoolTypeName = "bool";
		public static readonly string[] SqliteBoolTypeNames = {"BOOLEAN"};
	
		public static readonly string CSharpStringTypeName = "string";
		public static readonly string[] SqliteStringTypeNames = {"TEXT",
		                                                         "DATETIME"};


		/**
		 * @brief Convert sqlite type name to C# type name.
		 */
		public static string SqliteTypeNameToCSharpTypeName(string _sqliteTypeName)
		{
			// Tables are searched in the order int, float, bool, string, and the first match wins;
			// for example "DATETIME" passes the first three loops and returns "string". An unknown
			// name, null included, returns null.
			for (int i = 0; i < SqliteIntTypeNames.Length; ++i)
			{
				if (SqliteIntTypeNames[i] == _sqliteTypeName)
					return CSharpIntTypeName; 
			}

			for (int i = 0; i < SqliteFloatTypeNames.Length; ++i)
			{
				if (SqliteFloatTypeNames[i] == _sqliteTypeName)
					return CSharpFloatTypeName; 
			}

			for (int i = 0; i < SqliteBoolTypeNames.Length; ++i)
			{
				if (SqliteBoolTypeNames[i] == _sqliteTypeName)
					return CSharpBoolTypeName; 
			}

			for (int i = 0; i < SqliteStringTypeNames.Length; ++i)
			{
				if (SqliteStringTypeNames[i] == _sqliteTypeName)
					return CSharpStringTypeName; 
			}

			return null; 
		}
	}//public class Common


	/**
	 * @brief Struct divided Row and Col.
	 */
	public struct Coordinate
	{
		private int col_; 
		private int row_; 


		/**
		 * @brief Constructor
		 */
		public Coordinate(int _Row, int _Col)
		{
			// The constructor takes row before column, while the fields are declared column first;
			// callers must pass (row, col).
			row_ = _Row; 
			col_ = _Col; 
		}

		/**
		 * @brief Getter, Setter.
		 */
		public int Col
		{
			get{return col_;}
			set{col_ = value;}
		}
		
		public int Row
		{
			get{return row_;}
			set{row_ = value;}
		}

		/**
		 * @brief Setter all at once.
		 */
		public void Set(int _Row, int _Col)
		{
			// Set overwrites both fields; because Coordinate is a struct, calling it on a copy
			// leaves the original unchanged.
			row_ = _Row; 
			col_ = _Col; 
		}
	}//public struct Coordinate


	/**
	 * @brief Comparer of Coordinate.
	 */
	public class CoordinateComparer : System.Collections.Generic.IEqualityComparer<Coordinate>
	{
		/// <summary>
		/// Two coordinates are equal only when both Col and Row match.
		/// </summary>
		public bool Equals(Coordinate _c1, Coordinate _c2)
		{
			return (_c1.Col == _c2.Col && _c1.Row == _c2.Row); 
		}

		public int GetHashCode(Coordinate _c)
		{
			// The hash is the plain sum, so (1,2) and (2,1) both hash to 3; Equals still tells
			// them apart, but such pairs land in the same bucket.
			return _c.Col + _c.Row; 
		}
	}//public class CoordinateComparer
}//namespace MyData
