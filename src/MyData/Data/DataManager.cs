/*
 * Gives read access to many game data tables held in a SQLite database, and builds or refreshes
 * that database from text assets. Each typed getter names its table and passes the row type's
 * GetInstance factory to GetDatas, a GetData overload or a key helper. These load the matching
 * select query text from Resources, caching it in m_QueryDic, and hand it to a shared query
 * executor created on first use. Editor paths drop, create and fill every table from query and
 * data assets, while the language paths rebuild only the string and scenario tables from
 * per-language bundle assets. Connections, executors, caches and the Split buffer are all static
 * and shared, and Instance is set only once a component's Awake has run.
 */
namespace MyData.Data
{
   using Revolt3;
   using static Revolt3.Constants;
   using System.Collections;
   using System.Collections.Generic;
   using System.IO;
   using UnityEngine;
   using AssetBundles;

   /// <summary>
   /// Unity component whose static members do all the work. The instance matters only in Awake,
   /// which publishes it as Instance; in OnDestroy, which closes the connections; and as the host
   /// of the insert coroutines that InserStringTable_Async starts.
   /// </summary>
   public class DataManager : MonoBehaviour
   {
      /// <summary>
      /// Shared field buffer reused by every Split call. Each call clears it first, so only the
      /// array that Split returns survives to the caller, and two calls running at the same time
      /// would mix their fields.
      /// </summary>
      private static List<string> List = new List<string>();

      public DataManager() {
      }

      /// <summary>
      /// Set in Awake; a component that awakes later replaces an earlier one. The callbacks in
      /// InserStringTable_Async start coroutines on it, so it must be non-null before that method's
      /// bundle loads complete.
      /// </summary>
      private static DataManager instance_ = null;

      /// <summary>
      /// True only while ForEditorCreateUpdateDB is rebuilding; if a step inside it throws, the
      /// flag is never reset to false.
      /// </summary>
      private static bool isUpdateDB_ = false;

      /// <summary>
      /// Query text cache keyed by Resources path and filled by LoadText, so each select query
      /// asset is read from Resources once. A path that failed to load is not stored, so later
      /// calls try again.
      /// </summary>
      private static Dictionary<string, string> m_QueryDic = new Dictionary<string, string>();
      /// <summary>
      /// Result list returned by LoadAllTextFiles. Each call clears and refills this same instance,
      /// so a caller still holding the list from an earlier call sees its contents change.
      /// </summary>
      private static List<string> m_TextFileList = new List<string>();
      /// <summary>
      /// Number of the four asynchronous inserts in InserStringTable_Async that have finished. That
      /// method sets it to 0 before starting them and polls it until it reaches 4.
      /// </summary>
      private static int LoadedCount = 0;

      /// <summary>
      /// Select executors are created on first use and then kept for every later query. The
      /// single-key executor serves both GetSingleKeyData and GetSingleKeyDataForMulti, and the
      /// double-key executor serves both double-key helpers.
      /// </summary>
      private static SQESelect selectSqliteQeuryExcuter_ = null;
      private static SQESelectSingleKey sqliteQeuryExcuter_SingleKey_ = null;
      private static SQESelectDoubleKey sqliteQeuryExcuter_DoubleKey_ = null;
      private static SQESelectTripleKey sqliteQeuryExcuter_TripleKey_ = null;

      /// <summary>
      /// Connections are opened lazily by OpenDB and OpenUpdateDB and released by CloseDB; null
      /// means not yet opened, already closed, or the last open attempt failed.
      /// </summary>
      private static SQLiteDB db_ = null;
      private static SQLiteDB updateDB_ = null;

      #region --- CSV파일 스플릿 구분 ---
      /// <summary>
      /// Splits one CSV line into fields, keeping a double-quoted section as one field so the
      /// commas inside it survive. It alternates two states: with bDivide false it comma-splits the
      /// text before the next quote, and with bDivide true it takes the quoted text up to the next
      /// quote-comma pair. Empty unquoted fields are dropped, so a,,b gives only a and b. Worked
      /// example: a,"b,c",d yields a, then b,c, then d.
      /// </summary>
      public static string[] Split (string l_strs) {
         List.Clear();

         bool bDivide = false;
         // Index of the first quote. A value of -1 means the line has no quoted field, so the
         // first loop pass does a plain comma split of the whole line.
         int nStartIndex = l_strs.IndexOf("\"");
         while (true) {
            // No quote remains, so the rest is split on commas, only the non-empty pieces are
            // kept, and the loop ends.
            if (0 > nStartIndex) {
               string[] s = l_strs.Split(',');
               for (int i = 0; i < s.Length; ++i) {
                  if (s[i].Length < 1)
                     continue;
                  List.Add(s[i]);
               }
               break;
            }

            // Unquoted prefix before the quote. For a,"b,c",d the prefix is "a,", which splits
            // into "a" and an empty piece, and only "a" is kept.
            if (!bDivide) {
               string l = l_strs.Substring(0, nStartIndex);
               string[] s = l.Split(',');
               for(int i = 0; i < s.Length; i++) {
                  if (1 > s[i].Length) continue;
                  List.Add(s[i]);
               }

               bDivide = true;
            } else {
               // Skips the opening quote and looks for the closing quote followed by a comma. In
               // the example l2 is b,c",d and that pair starts at index 3.
               int start = nStartIndex + 1;
               string l2 = l_strs.Substring(start, (l_strs.Length - start));
               int nendIndex = l2.IndexOf("\",");
               // No quote-comma pair means the quoted field runs to the end of the line. Exactly
               // one trailing character is cut, which is the closing quote when the line ends with
               // it, and the loop stops; for a,"b,c" this adds b,c.
               if (0 > nendIndex) {
                  l2 = l2.Substring(0, l2.Length - 1);
                  List.Add(l2);
                  break;
               }

               // The text between the quotes becomes one field with its commas intact, b,c in the
               // example.
               string l = l2.Substring(0, nendIndex);
               List.Add(l);

               // Resumes two characters past the closing quote, skipping the quote and its comma
               // (3 + 2 = 5 leaves "d"). It then finds the next quote and returns to the unquoted
               // state, so the next pass splits the text before that quote.
               start = nendIndex + 2;
               l_strs = l2.Substring(start, (l2.Length - start));
               nStartIndex = l_strs.IndexOf("\"");
               bDivide = false;
            }
         }
         // ToArray copies the shared buffer, so the returned array stays valid after the next
         // Split call clears List.
         return List.ToArray();
      }
      #endregion

      #region --- RV3_ADTable getter ---
      /// <summary>
      /// Reads every RV3_ADTable row through the table's select-all query. Array.Copy moves the row
      /// references from the AData[] into an array of the table type, and throws
      /// InvalidCastException if any element is not an RV3_ADTable.
      /// </summary>
      public static RV3_ADTable[] GetRV3_ADTables () {
         var datas = GetDatas("RV3_ADTable",
            RV3_ADTable.GetInstance);
         var newDatas = new RV3_ADTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Looks up one row by _ID through the single-key query. The as cast yields null both when
      /// nothing is returned and when the returned object is of another type.
      /// </summary>
      public static RV3_ADTable GetRV3_ADTable (int _ID) {
         var data = GetData("RV3_ADTable",
            RV3_ADTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ADTable;
      }
       #endregion
      #region --- RV3_AICarGroupTable getter ---
      /// <summary>
      /// All RV3_AICarGroupTable rows, retyped from the AData[] that GetDatas returns into a new
      /// typed array.
      /// </summary>
      public static RV3_AICarGroupTable[] GetRV3_AICarGroupTables () {
         var datas = GetDatas("RV3_AICarGroupTable",
            RV3_AICarGroupTable.GetInstance);
         var newDatas = new RV3_AICarGroupTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_AICarGroupTable row for _ID; null when the single-key lookup finds nothing.
      /// </summary>
      public static RV3_AICarGroupTable GetRV3_AICarGroupTable (int _ID) {
         var data = GetData("RV3_AICarGroupTable",
            RV3_AICarGroupTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_AICarGroupTable;
      }
       #endregion
      #region --- RV3_AICarSettingTable getter ---
      /// <summary>
      /// Full RV3_AICarSettingTable contents, copied element by element into a new typed array.
      /// </summary>
      public static RV3_AICarSettingTable[] GetRV3_AICarSettingTables () {
         var datas = GetDatas("RV3_AICarSettingTable",
            RV3_AICarSettingTable.GetInstance);
         var newDatas = new RV3_AICarSettingTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_AICarSettingTable row for _ID, read with the SelectSingleKey query of that table.
      /// </summary>
      public static RV3_AICarSettingTable GetRV3_AICarSettingTable (int _ID) {
         var data = GetData("RV3_AICarSettingTable",
            RV3_AICarSettingTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_AICarSettingTable;
      }
       #endregion
      #region --- RV3_AIItemUseProbTable getter ---
      /// <summary>
      /// Every RV3_AIItemUseProbTable row. The returned array is new, but its elements are the
      /// objects the executor created.
      /// </summary>
      public static RV3_AIItemUseProbTable[] GetRV3_AIItemUseProbTables () {
         var datas = GetDatas("RV3_AIItemUseProbTable",
            RV3_AIItemUseProbTable.GetInstance);
         var newDatas = new RV3_AIItemUseProbTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_AIItemUseProbTable row for _ID, or null.
      /// </summary>
      public static RV3_AIItemUseProbTable GetRV3_AIItemUseProbTable (int _ID) {
         var data = GetData("RV3_AIItemUseProbTable",
            RV3_AIItemUseProbTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_AIItemUseProbTable;
      }
       #endregion
      #region --- RV3_AchieveTable getter ---
      /// <summary>
      /// All RV3_AchieveTable rows from the select-all query, whose text is cached after its first
      /// load.
      /// </summary>
      public static RV3_AchieveTable[] GetRV3_AchieveTables () {
         var datas = GetDatas("RV3_AchieveTable",
            RV3_AchieveTable.GetInstance);
         var newDatas = new RV3_AchieveTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_AchieveTable row matching _ID; the int is boxed into the object key parameter of
      /// GetData.
      /// </summary>
      public static RV3_AchieveTable GetRV3_AchieveTable (int _ID) {
         var data = GetData("RV3_AchieveTable",
            RV3_AchieveTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_AchieveTable;
      }
       #endregion
      #region --- RV3_AttendanceTable getter ---
      /// <summary>
      /// All RV3_AttendanceTable rows, retyped into a new typed array.
      /// </summary>
      public static RV3_AttendanceTable[] GetRV3_AttendanceTables () {
         var datas = GetDatas("RV3_AttendanceTable",
            RV3_AttendanceTable.GetInstance);
         var newDatas = new RV3_AttendanceTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_AttendanceTable row for _ID; null when absent.
      /// </summary>
      public static RV3_AttendanceTable GetRV3_AttendanceTable (int _ID) {
         var data = GetData("RV3_AttendanceTable",
            RV3_AttendanceTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_AttendanceTable;
      }
       #endregion
      #region --- RV3_BoosterTable getter ---
      /// <summary>
      /// All RV3_BoosterTable rows; an element of another type would make Array.Copy throw.
      /// </summary>
      public static RV3_BoosterTable[] GetRV3_BoosterTables () {
         var datas = GetDatas("RV3_BoosterTable",
            RV3_BoosterTable.GetInstance);
         var newDatas = new RV3_BoosterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_BoosterTable row for _ID through the single-key executor.
      /// </summary>
      public static RV3_BoosterTable GetRV3_BoosterTable (int _ID) {
         var data = GetData("RV3_BoosterTable",
            RV3_BoosterTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_BoosterTable;
      }
       #endregion
      #region --- RV3_CampaignModeTable getter ---
      /// <summary>
      /// All RV3_CampaignModeTable rows.
      /// </summary>
      public static RV3_CampaignModeTable[] GetRV3_CampaignModeTables () {
         var datas = GetDatas("RV3_CampaignModeTable",
            RV3_CampaignModeTable.GetInstance);
         var newDatas = new RV3_CampaignModeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by _StageID rather than _ID; the value is passed as the only key to the
      /// RV3_CampaignModeTable single-key query.
      /// </summary>
      public static RV3_CampaignModeTable GetRV3_CampaignModeTable (int _StageID) {
         var data = GetData("RV3_CampaignModeTable",
            RV3_CampaignModeTable.GetInstance, _StageID);
         return (data == null) ? null : data as RV3_CampaignModeTable;
      }
       #endregion
      #region --- RV3_CarBodyCameraTable getter ---
      /// <summary>
      /// All RV3_CarBodyCameraTable rows copied into a typed array.
      /// </summary>
      public static RV3_CarBodyCameraTable[] GetRV3_CarBodyCameraTables () {
         var datas = GetDatas("RV3_CarBodyCameraTable",
            RV3_CarBodyCameraTable.GetInstance);
         var newDatas = new RV3_CarBodyCameraTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarBodyCameraTable row for _ID, or null.
      /// </summary>
      public static RV3_CarBodyCameraTable GetRV3_CarBodyCameraTable (int _ID) {
         var data = GetData("RV3_CarBodyCameraTable",
            RV3_CarBodyCameraTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarBodyCameraTable;
      }
       #endregion
      #region --- RV3_CarBodyDefaultPaintTable getter ---
      /// <summary>
      /// All RV3_CarBodyDefaultPaintTable rows.
      /// </summary>
      public static RV3_CarBodyDefaultPaintTable[] GetRV3_CarBodyDefaultPaintTables () {
         var datas = GetDatas("RV3_CarBodyDefaultPaintTable",
            RV3_CarBodyDefaultPaintTable.GetInstance);
         var newDatas = new RV3_CarBodyDefaultPaintTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarBodyDefaultPaintTable row for _ID through the single-key query.
      /// </summary>
      public static RV3_CarBodyDefaultPaintTable GetRV3_CarBodyDefaultPaintTable (int _ID) {
         var data = GetData("RV3_CarBodyDefaultPaintTable",
            RV3_CarBodyDefaultPaintTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarBodyDefaultPaintTable;
      }
       #endregion
      #region --- RV3_CarBodyPaintTable getter ---
      /// <summary>
      /// All RV3_CarBodyPaintTable rows, retyped from AData[].
      /// </summary>
      public static RV3_CarBodyPaintTable[] GetRV3_CarBodyPaintTables () {
         var datas = GetDatas("RV3_CarBodyPaintTable",
            RV3_CarBodyPaintTable.GetInstance);
         var newDatas = new RV3_CarBodyPaintTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarBodyPaintTable row for _ID; null when nothing matches.
      /// </summary>
      public static RV3_CarBodyPaintTable GetRV3_CarBodyPaintTable (int _ID) {
         var data = GetData("RV3_CarBodyPaintTable",
            RV3_CarBodyPaintTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarBodyPaintTable;
      }
       #endregion
      #region --- RV3_CarBodyTable getter ---
      /// <summary>
      /// All RV3_CarBodyTable rows.
      /// </summary>
      public static RV3_CarBodyTable[] GetRV3_CarBodyTables () {
         var datas = GetDatas("RV3_CarBodyTable",
            RV3_CarBodyTable.GetInstance);
         var newDatas = new RV3_CarBodyTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarBodyTable row for _ID.
      /// </summary>
      public static RV3_CarBodyTable GetRV3_CarBodyTable (int _ID) {
         var data = GetData("RV3_CarBodyTable",
            RV3_CarBodyTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarBodyTable;
      }
       #endregion
      #region --- RV3_CarControlPaintTable getter ---
      /// <summary>
      /// All RV3_CarControlPaintTable rows as a new typed array.
      /// </summary>
      public static RV3_CarControlPaintTable[] GetRV3_CarControlPaintTables () {
         var datas = GetDatas("RV3_CarControlPaintTable",
            RV3_CarControlPaintTable.GetInstance);
         var newDatas = new RV3_CarControlPaintTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarControlPaintTable row for _ID, or null.
      /// </summary>
      public static RV3_CarControlPaintTable GetRV3_CarControlPaintTable (int _ID) {
         var data = GetData("RV3_CarControlPaintTable",
            RV3_CarControlPaintTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarControlPaintTable;
      }
       #endregion
      #region --- RV3_CarControlStepTable getter ---
      /// <summary>
      /// All RV3_CarControlStepTable rows, whatever their _ID and _PartsPosition.
      /// </summary>
      public static RV3_CarControlStepTable[] GetRV3_CarControlStepTables () {
         var datas = GetDatas("RV3_CarControlStepTable",
            RV3_CarControlStepTable.GetInstance);
         var newDatas = new RV3_CarControlStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Composite key: _ID and the boxed enum _PartsPosition go to the double-key query. Because
      /// two keys are given, the compiler picks the GetData overload whose GetInstance converts to
      /// SQESelectDoubleKey.GetDataInstanceDelegate.
      /// </summary>
      public static RV3_CarControlStepTable GetRV3_CarControlStepTable (int _ID, ePartsPostion _PartsPosition) {
         var data = GetData("RV3_CarControlStepTable",
            RV3_CarControlStepTable.GetInstance, _ID, _PartsPosition);
         return (data == null) ? null : data as RV3_CarControlStepTable;
      }
      /// <summary>
      /// Every row sharing one _ID, whatever its _PartsPosition, read with the query stored under
      /// the SelectSingleKey_1_of_2 directory. ExecuteForMulti returns all matches rather than one.
      /// </summary>
      public static RV3_CarControlStepTable[] GetRV3_CarControlStepTable_ID (int _ID) {
         var datas = GetSingleKeyData_1_of_2("RV3_CarControlStepTable",
             RV3_CarControlStepTable.GetInstance, _ID);
         var newDatas = new RV3_CarControlStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Every row with the given _PartsPosition across all _ID values, read with the query from
      /// the SelectSingleKey_2_of_2 directory; the enum is boxed as the key.
      /// </summary>
      public static RV3_CarControlStepTable[] GetRV3_CarControlStepTable_PartsPosition (ePartsPostion _PartsPosition) {
         var datas = GetSingleKeyData_2_of_2("RV3_CarControlStepTable",
             RV3_CarControlStepTable.GetInstance, _PartsPosition);
         var newDatas = new RV3_CarControlStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_CarControlTable getter ---
      /// <summary>
      /// All RV3_CarControlTable rows.
      /// </summary>
      public static RV3_CarControlTable[] GetRV3_CarControlTables () {
         var datas = GetDatas("RV3_CarControlTable",
            RV3_CarControlTable.GetInstance);
         var newDatas = new RV3_CarControlTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarControlTable row for _ID; null if absent.
      /// </summary>
      public static RV3_CarControlTable GetRV3_CarControlTable (int _ID) {
         var data = GetData("RV3_CarControlTable",
            RV3_CarControlTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarControlTable;
      }
       #endregion
      #region --- RV3_CarDecalGroupTable getter ---
      /// <summary>
      /// All RV3_CarDecalGroupTable rows, retyped into a new array.
      /// </summary>
      public static RV3_CarDecalGroupTable[] GetRV3_CarDecalGroupTables () {
         var datas = GetDatas("RV3_CarDecalGroupTable",
            RV3_CarDecalGroupTable.GetInstance);
         var newDatas = new RV3_CarDecalGroupTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarDecalGroupTable row for _ID.
      /// </summary>
      public static RV3_CarDecalGroupTable GetRV3_CarDecalGroupTable (int _ID) {
         var data = GetData("RV3_CarDecalGroupTable",
            RV3_CarDecalGroupTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarDecalGroupTable;
      }
       #endregion
      #region --- RV3_CarDecalTable getter ---
      /// <summary>
      /// All RV3_CarDecalTable rows.
      /// </summary>
      public static RV3_CarDecalTable[] GetRV3_CarDecalTables () {
         var datas = GetDatas("RV3_CarDecalTable",
            RV3_CarDecalTable.GetInstance);
         var newDatas = new RV3_CarDecalTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarDecalTable row for _ID, or null.
      /// </summary>
      public static RV3_CarDecalTable GetRV3_CarDecalTable (int _ID) {
         var data = GetData("RV3_CarDecalTable",
            RV3_CarDecalTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarDecalTable;
      }
       #endregion
      #region --- RV3_CarJointTable getter ---
      /// <summary>
      /// All RV3_CarJointTable rows copied into a typed array.
      /// </summary>
      public static RV3_CarJointTable[] GetRV3_CarJointTables () {
         var datas = GetDatas("RV3_CarJointTable",
            RV3_CarJointTable.GetInstance);
         var newDatas = new RV3_CarJointTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarJointTable row for _ID through the single-key executor.
      /// </summary>
      public static RV3_CarJointTable GetRV3_CarJointTable (int _ID) {
         var data = GetData("RV3_CarJointTable",
            RV3_CarJointTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarJointTable;
      }
       #endregion
      #region --- RV3_CarOperationPaintTable getter ---
      /// <summary>
      /// All RV3_CarOperationPaintTable rows.
      /// </summary>
      public static RV3_CarOperationPaintTable[] GetRV3_CarOperationPaintTables () {
         var datas = GetDatas("RV3_CarOperationPaintTable",
            RV3_CarOperationPaintTable.GetInstance);
         var newDatas = new RV3_CarOperationPaintTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarOperationPaintTable row for _ID.
      /// </summary>
      public static RV3_CarOperationPaintTable GetRV3_CarOperationPaintTable (int _ID) {
         var data = GetData("RV3_CarOperationPaintTable",
            RV3_CarOperationPaintTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarOperationPaintTable;
      }
       #endregion
      #region --- RV3_CarOperationStepTable getter ---
      /// <summary>
      /// All RV3_CarOperationStepTable rows.
      /// </summary>
      public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTables () {
         var datas = GetDatas("RV3_CarOperationStepTable",
            RV3_CarOperationStepTable.GetInstance);
         var newDatas = new RV3_CarOperationStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Exact match on both _ID and _PartsPosition through the double-key query; null when that
      /// pair has no row.
      /// </summary>
      public static RV3_CarOperationStepTable GetRV3_CarOperationStepTable (int _ID, ePartsPostion _PartsPosition) {
         var data = GetData("RV3_CarOperationStepTable",
            RV3_CarOperationStepTable.GetInstance, _ID, _PartsPosition);
         return (data == null) ? null : data as RV3_CarOperationStepTable;
      }
      /// <summary>
      /// All RV3_CarOperationStepTable rows for one _ID, read with the SelectSingleKey_1_of_2
      /// query.
      /// </summary>
      public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTable_ID (int _ID) {
         var datas = GetSingleKeyData_1_of_2("RV3_CarOperationStepTable",
             RV3_CarOperationStepTable.GetInstance, _ID);
         var newDatas = new RV3_CarOperationStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// All RV3_CarOperationStepTable rows for one _PartsPosition, read with the
      /// SelectSingleKey_2_of_2 query.
      /// </summary>
      public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTable_PartsPosition (ePartsPostion _PartsPosition) {
         var datas = GetSingleKeyData_2_of_2("RV3_CarOperationStepTable",
             RV3_CarOperationStepTable.GetInstance, _PartsPosition);
         var newDatas = new RV3_CarOperationStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_CarOperationTable getter ---
      /// <summary>
      /// All RV3_CarOperationTable rows.
      /// </summary>
      public static RV3_CarOperationTable[] GetRV3_CarOperationTables () {
         var datas = GetDatas("RV3_CarOperationTable",
            RV3_CarOperationTable.GetInstance);
         var newDatas = new RV3_CarOperationTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarOperationTable row for _ID, or null.
      /// </summary>
      public static RV3_CarOperationTable GetRV3_CarOperationTable (int _ID) {
         var data = GetData("RV3_CarOperationTable",
            RV3_CarOperationTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarOperationTable;
      }
       #endregion
      #region --- RV3_CarPackageTable getter ---
      /// <summary>
      /// All RV3_CarPackageTable rows, across every _PackageID and _Num.
      /// </summary>
      public static RV3_CarPackageTable[] GetRV3_CarPackageTables () {
         var datas = GetDatas("RV3_CarPackageTable",
            RV3_CarPackageTable.GetInstance);
         var newDatas = new RV3_CarPackageTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Row for the pair _PackageID and _Num through the double-key query; both are int keys boxed
      /// as objects.
      /// </summary>
      public static RV3_CarPackageTable GetRV3_CarPackageTable (int _PackageID, int _Num) {
         var data = GetData("RV3_CarPackageTable",
            RV3_CarPackageTable.GetInstance, _PackageID, _Num);
         return (data == null) ? null : data as RV3_CarPackageTable;
      }
      /// <summary>
      /// All RV3_CarPackageTable rows of one package, read with the SelectSingleKey_1_of_2 query.
      /// </summary>
      public static RV3_CarPackageTable[] GetRV3_CarPackageTable_PackageID (int _PackageID) {
         var datas = GetSingleKeyData_1_of_2("RV3_CarPackageTable",
             RV3_CarPackageTable.GetInstance, _PackageID);
         var newDatas = new RV3_CarPackageTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// All RV3_CarPackageTable rows with the given _Num in any package, read with the
      /// SelectSingleKey_2_of_2 query.
      /// </summary>
      public static RV3_CarPackageTable[] GetRV3_CarPackageTable_Num (int _Num) {
         var datas = GetSingleKeyData_2_of_2("RV3_CarPackageTable",
             RV3_CarPackageTable.GetInstance, _Num);
         var newDatas = new RV3_CarPackageTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_CarTireStepTable getter ---
      /// <summary>
      /// All RV3_CarTireStepTable rows.
      /// </summary>
      public static RV3_CarTireStepTable[] GetRV3_CarTireStepTables () {
         var datas = GetDatas("RV3_CarTireStepTable",
            RV3_CarTireStepTable.GetInstance);
         var newDatas = new RV3_CarTireStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Row for _ID together with _PartsPosition through the double-key query.
      /// </summary>
      public static RV3_CarTireStepTable GetRV3_CarTireStepTable (int _ID, ePartsPostion _PartsPosition) {
         var data = GetData("RV3_CarTireStepTable",
            RV3_CarTireStepTable.GetInstance, _ID, _PartsPosition);
         return (data == null) ? null : data as RV3_CarTireStepTable;
      }
      /// <summary>
      /// RV3_CarTireStepTable rows sharing _ID, read with the SelectSingleKey_1_of_2 query.
      /// </summary>
      public static RV3_CarTireStepTable[] GetRV3_CarTireStepTable_ID (int _ID) {
         var datas = GetSingleKeyData_1_of_2("RV3_CarTireStepTable",
             RV3_CarTireStepTable.GetInstance, _ID);
         var newDatas = new RV3_CarTireStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarTireStepTable rows sharing _PartsPosition, read with the SelectSingleKey_2_of_2
      /// query.
      /// </summary>
      public static RV3_CarTireStepTable[] GetRV3_CarTireStepTable_PartsPosition (ePartsPostion _PartsPosition) {
         var datas = GetSingleKeyData_2_of_2("RV3_CarTireStepTable",
             RV3_CarTireStepTable.GetInstance, _PartsPosition);
         var newDatas = new RV3_CarTireStepTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_CarTireTable getter ---
      /// <summary>
      /// All RV3_CarTireTable rows.
      /// </summary>
      public static RV3_CarTireTable[] GetRV3_CarTireTables () {
         var datas = GetDatas("RV3_CarTireTable",
            RV3_CarTireTable.GetInstance);
         var newDatas = new RV3_CarTireTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarTireTable row for _ID.
      /// </summary>
      public static RV3_CarTireTable GetRV3_CarTireTable (int _ID) {
         var data = GetData("RV3_CarTireTable",
            RV3_CarTireTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarTireTable;
      }
       #endregion
      #region --- RV3_CarUpgradeTable getter ---
      /// <summary>
      /// All RV3_CarUpgradeTable rows as a typed array.
      /// </summary>
      public static RV3_CarUpgradeTable[] GetRV3_CarUpgradeTables () {
         var datas = GetDatas("RV3_CarUpgradeTable",
            RV3_CarUpgradeTable.GetInstance);
         var newDatas = new RV3_CarUpgradeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CarUpgradeTable row for _ID; null when absent.
      /// </summary>
      public static RV3_CarUpgradeTable GetRV3_CarUpgradeTable (int _ID) {
         var data = GetData("RV3_CarUpgradeTable",
            RV3_CarUpgradeTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CarUpgradeTable;
      }
       #endregion
      #region --- RV3_CashFXList getter ---
      /// <summary>
      /// All RV3_CashFXList rows.
      /// </summary>
      public static RV3_CashFXList[] GetRV3_CashFXLists () {
         var datas = GetDatas("RV3_CashFXList",
            RV3_CashFXList.GetInstance);
         var newDatas = new RV3_CashFXList[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_CashFXList row for _ID.
      /// </summary>
      public static RV3_CashFXList GetRV3_CashFXList (int _ID) {
         var data = GetData("RV3_CashFXList",
            RV3_CashFXList.GetInstance, _ID);
         return (data == null) ? null : data as RV3_CashFXList;
      }
       #endregion
      #region --- RV3_DailyChallangeTable getter ---
      /// <summary>
      /// All RV3_DailyChallangeTable rows.
      /// </summary>
      public static RV3_DailyChallangeTable[] GetRV3_DailyChallangeTables () {
         var datas = GetDatas("RV3_DailyChallangeTable",
            RV3_DailyChallangeTable.GetInstance);
         var newDatas = new RV3_DailyChallangeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_DailyChallangeTable row for _ID, or null.
      /// </summary>
      public static RV3_DailyChallangeTable GetRV3_DailyChallangeTable (int _ID) {
         var data = GetData("RV3_DailyChallangeTable",
            RV3_DailyChallangeTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_DailyChallangeTable;
      }
       #endregion
      #region --- RV3_DrawingTable getter ---
      /// <summary>
      /// All RV3_DrawingTable rows.
      /// </summary>
      public static RV3_DrawingTable[] GetRV3_DrawingTables () {
         var datas = GetDatas("RV3_DrawingTable",
            RV3_DrawingTable.GetInstance);
         var newDatas = new RV3_DrawingTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_DrawingTable row for _ID.
      /// </summary>
      public static RV3_DrawingTable GetRV3_DrawingTable (int _ID) {
         var data = GetData("RV3_DrawingTable",
            RV3_DrawingTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_DrawingTable;
      }
       #endregion
      #region --- RV3_EnterResourceTable getter ---
      /// <summary>
      /// All RV3_EnterResourceTable rows.
      /// </summary>
      public static RV3_EnterResourceTable[] GetRV3_EnterResourceTables () {
         var datas = GetDatas("RV3_EnterResourceTable",
            RV3_EnterResourceTable.GetInstance);
         var newDatas = new RV3_EnterResourceTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by an eTicketType value rather than an int; the enum is boxed into the single key
      /// object.
      /// </summary>
      public static RV3_EnterResourceTable GetRV3_EnterResourceTable (eTicketType _ERType) {
         var data = GetData("RV3_EnterResourceTable",
            RV3_EnterResourceTable.GetInstance, _ERType);
         return (data == null) ? null : data as RV3_EnterResourceTable;
      }
       #endregion
      #region --- RV3_EventAttendance getter ---
      /// <summary>
      /// All RV3_EventAttendance rows.
      /// </summary>
      public static RV3_EventAttendance[] GetRV3_EventAttendances () {
         var datas = GetDatas("RV3_EventAttendance",
            RV3_EventAttendance.GetInstance);
         var newDatas = new RV3_EventAttendance[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_EventAttendance row for _ID.
      /// </summary>
      public static RV3_EventAttendance GetRV3_EventAttendance (int _ID) {
         var data = GetData("RV3_EventAttendance",
            RV3_EventAttendance.GetInstance, _ID);
         return (data == null) ? null : data as RV3_EventAttendance;
      }
       #endregion
      #region --- RV3_EventChallangeTable getter ---
      /// <summary>
      /// All RV3_EventChallangeTable rows.
      /// </summary>
      public static RV3_EventChallangeTable[] GetRV3_EventChallangeTables () {
         var datas = GetDatas("RV3_EventChallangeTable",
            RV3_EventChallangeTable.GetInstance);
         var newDatas = new RV3_EventChallangeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_EventChallangeTable row for _ID, or null.
      /// </summary>
      public static RV3_EventChallangeTable GetRV3_EventChallangeTable (int _ID) {
         var data = GetData("RV3_EventChallangeTable",
            RV3_EventChallangeTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_EventChallangeTable;
      }
       #endregion
      #region --- RV3_Eventschedule getter ---
      /// <summary>
      /// All RV3_Eventschedule rows.
      /// </summary>
      public static RV3_Eventschedule[] GetRV3_Eventschedules () {
         var datas = GetDatas("RV3_Eventschedule",
            RV3_Eventschedule.GetInstance);
         var newDatas = new RV3_Eventschedule[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_Eventschedule row for _ID.
      /// </summary>
      public static RV3_Eventschedule GetRV3_Eventschedule (int _ID) {
         var data = GetData("RV3_Eventschedule",
            RV3_Eventschedule.GetInstance, _ID);
         return (data == null) ? null : data as RV3_Eventschedule;
      }
       #endregion
      #region --- RV3_FilterChat getter ---
      /// <summary>
      /// All RV3_FilterChat rows.
      /// </summary>
      public static RV3_FilterChat[] GetRV3_FilterChats () {
         var datas = GetDatas("RV3_FilterChat",
            RV3_FilterChat.GetInstance);
         var newDatas = new RV3_FilterChat[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_FilterChat row for _ID.
      /// </summary>
      public static RV3_FilterChat GetRV3_FilterChat (int _ID) {
         var data = GetData("RV3_FilterChat",
            RV3_FilterChat.GetInstance, _ID);
         return (data == null) ? null : data as RV3_FilterChat;
      }
       #endregion
      #region --- RV3_FilterLanguage getter ---
      /// <summary>
      /// All RV3_FilterLanguage rows.
      /// </summary>
      public static RV3_FilterLanguage[] GetRV3_FilterLanguages () {
         var datas = GetDatas("RV3_FilterLanguage",
            RV3_FilterLanguage.GetInstance);
         var newDatas = new RV3_FilterLanguage[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_FilterLanguage row for _ID.
      /// </summary>
      public static RV3_FilterLanguage GetRV3_FilterLanguage (int _ID) {
         var data = GetData("RV3_FilterLanguage",
            RV3_FilterLanguage.GetInstance, _ID);
         return (data == null) ? null : data as RV3_FilterLanguage;
      }
       #endregion
      #region --- RV3_Game365Table getter ---
      /// <summary>
      /// All RV3_Game365Table rows.
      /// </summary>
      public static RV3_Game365Table[] GetRV3_Game365Tables () {
         var datas = GetDatas("RV3_Game365Table",
            RV3_Game365Table.GetInstance);
         var newDatas = new RV3_Game365Table[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_Game365Table row for _ID, or null.
      /// </summary>
      public static RV3_Game365Table GetRV3_Game365Table (int _ID) {
         var data = GetData("RV3_Game365Table",
            RV3_Game365Table.GetInstance, _ID);
         return (data == null) ? null : data as RV3_Game365Table;
      }
       #endregion
      #region --- RV3_GlobalWeightTable_INT getter ---
      /// <summary>
      /// All RV3_GlobalWeightTable_INT rows; the _REAL and _TEXT tables below have their own
      /// queries and row types.
      /// </summary>
      public static RV3_GlobalWeightTable_INT[] GetRV3_GlobalWeightTable_INTs () {
         var datas = GetDatas("RV3_GlobalWeightTable_INT",
            RV3_GlobalWeightTable_INT.GetInstance);
         var newDatas = new RV3_GlobalWeightTable_INT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_GlobalWeightTable_INT row for _ID.
      /// </summary>
      public static RV3_GlobalWeightTable_INT GetRV3_GlobalWeightTable_INT (int _ID) {
         var data = GetData("RV3_GlobalWeightTable_INT",
            RV3_GlobalWeightTable_INT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_GlobalWeightTable_INT;
      }
       #endregion
      #region --- RV3_GlobalWeightTable_REAL getter ---
      /// <summary>
      /// All RV3_GlobalWeightTable_REAL rows.
      /// </summary>
      public static RV3_GlobalWeightTable_REAL[] GetRV3_GlobalWeightTable_REALs () {
         var datas = GetDatas("RV3_GlobalWeightTable_REAL",
            RV3_GlobalWeightTable_REAL.GetInstance);
         var newDatas = new RV3_GlobalWeightTable_REAL[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_GlobalWeightTable_REAL row for _ID.
      /// </summary>
      public static RV3_GlobalWeightTable_REAL GetRV3_GlobalWeightTable_REAL (int _ID) {
         var data = GetData("RV3_GlobalWeightTable_REAL",
            RV3_GlobalWeightTable_REAL.GetInstance, _ID);
         return (data == null) ? null : data as RV3_GlobalWeightTable_REAL;
      }
       #endregion
      #region --- RV3_GlobalWeightTable_TEXT getter ---
      /// <summary>
      /// All RV3_GlobalWeightTable_TEXT rows.
      /// </summary>
      public static RV3_GlobalWeightTable_TEXT[] GetRV3_GlobalWeightTable_TEXTs () {
         var datas = GetDatas("RV3_GlobalWeightTable_TEXT",
            RV3_GlobalWeightTable_TEXT.GetInstance);
         var newDatas = new RV3_GlobalWeightTable_TEXT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_GlobalWeightTable_TEXT row for _ID; the key is an int even though the table name ends
      /// in TEXT.
      /// </summary>
      public static RV3_GlobalWeightTable_TEXT GetRV3_GlobalWeightTable_TEXT (int _ID) {
         var data = GetData("RV3_GlobalWeightTable_TEXT",
            RV3_GlobalWeightTable_TEXT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_GlobalWeightTable_TEXT;
      }
       #endregion
      #region --- RV3_GroundMaterial getter ---
      /// <summary>
      /// All RV3_GroundMaterial rows.
      /// </summary>
      public static RV3_GroundMaterial[] GetRV3_GroundMaterials () {
         var datas = GetDatas("RV3_GroundMaterial",
            RV3_GroundMaterial.GetInstance);
         var newDatas = new RV3_GroundMaterial[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_GroundMaterial row for _ID.
      /// </summary>
      public static RV3_GroundMaterial GetRV3_GroundMaterial (int _ID) {
         var data = GetData("RV3_GroundMaterial",
            RV3_GroundMaterial.GetInstance, _ID);
         return (data == null) ? null : data as RV3_GroundMaterial;
      }
       #endregion
      #region --- RV3_ItemProbTable getter ---
      /// <summary>
      /// All RV3_ItemProbTable rows.
      /// </summary>
      public static RV3_ItemProbTable[] GetRV3_ItemProbTables () {
         var datas = GetDatas("RV3_ItemProbTable",
            RV3_ItemProbTable.GetInstance);
         var newDatas = new RV3_ItemProbTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ItemProbTable row for _ID.
      /// </summary>
      public static RV3_ItemProbTable GetRV3_ItemProbTable (int _ID) {
         var data = GetData("RV3_ItemProbTable",
            RV3_ItemProbTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ItemProbTable;
      }
       #endregion
      #region --- RV3_ItemSET getter ---
      /// <summary>
      /// All RV3_ItemSET rows.
      /// </summary>
      public static RV3_ItemSET[] GetRV3_ItemSETs () {
         var datas = GetDatas("RV3_ItemSET",
            RV3_ItemSET.GetInstance);
         var newDatas = new RV3_ItemSET[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ItemSET row for _ID, or null.
      /// </summary>
      public static RV3_ItemSET GetRV3_ItemSET (int _ID) {
         var data = GetData("RV3_ItemSET",
            RV3_ItemSET.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ItemSET;
      }
       #endregion
      #region --- RV3_ItemStatTable getter ---
      /// <summary>
      /// All RV3_ItemStatTable rows, covering every _ID and _ItemLevel.
      /// </summary>
      public static RV3_ItemStatTable[] GetRV3_ItemStatTables () {
         var datas = GetDatas("RV3_ItemStatTable",
            RV3_ItemStatTable.GetInstance);
         var newDatas = new RV3_ItemStatTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Row for _ID at a given _ItemLevel through the double-key query; null when that pair is
      /// missing.
      /// </summary>
      public static RV3_ItemStatTable GetRV3_ItemStatTable (int _ID, int _ItemLevel) {
         var data = GetData("RV3_ItemStatTable",
            RV3_ItemStatTable.GetInstance, _ID, _ItemLevel);
         return (data == null) ? null : data as RV3_ItemStatTable;
      }
      /// <summary>
      /// Every level row of one item _ID, read with the SelectSingleKey_1_of_2 query.
      /// </summary>
      public static RV3_ItemStatTable[] GetRV3_ItemStatTable_ID (int _ID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ItemStatTable",
             RV3_ItemStatTable.GetInstance, _ID);
         var newDatas = new RV3_ItemStatTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Every item row at one _ItemLevel, read with the SelectSingleKey_2_of_2 query.
      /// </summary>
      public static RV3_ItemStatTable[] GetRV3_ItemStatTable_ItemLevel (int _ItemLevel) {
         var datas = GetSingleKeyData_2_of_2("RV3_ItemStatTable",
             RV3_ItemStatTable.GetInstance, _ItemLevel);
         var newDatas = new RV3_ItemStatTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ItemTable getter ---
      /// <summary>
      /// All RV3_ItemTable rows.
      /// </summary>
      public static RV3_ItemTable[] GetRV3_ItemTables () {
         var datas = GetDatas("RV3_ItemTable",
            RV3_ItemTable.GetInstance);
         var newDatas = new RV3_ItemTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ItemTable row for _ID.
      /// </summary>
      public static RV3_ItemTable GetRV3_ItemTable (int _ID) {
         var data = GetData("RV3_ItemTable",
            RV3_ItemTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ItemTable;
      }
       #endregion
      #region --- RV3_LanguageTable getter ---
      /// <summary>
      /// All RV3_LanguageTable rows.
      /// </summary>
      public static RV3_LanguageTable[] GetRV3_LanguageTables () {
         var datas = GetDatas("RV3_LanguageTable",
            RV3_LanguageTable.GetInstance);
         var newDatas = new RV3_LanguageTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_LanguageTable row for _ID. SetMyLanguage calls this with a SystemLanguage cast to int,
      /// so those ints are the keys it expects.
      /// </summary>
      public static RV3_LanguageTable GetRV3_LanguageTable (int _ID) {
         var data = GetData("RV3_LanguageTable",
            RV3_LanguageTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_LanguageTable;
      }
       #endregion
      #region --- RV3_LimitGroupTable getter ---
      /// <summary>
      /// All RV3_LimitGroupTable rows.
      /// </summary>
      public static RV3_LimitGroupTable[] GetRV3_LimitGroupTables () {
         var datas = GetDatas("RV3_LimitGroupTable",
            RV3_LimitGroupTable.GetInstance);
         var newDatas = new RV3_LimitGroupTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by _StageID; the value is the single key of the RV3_LimitGroupTable query.
      /// </summary>
      public static RV3_LimitGroupTable GetRV3_LimitGroupTable (int _StageID) {
         var data = GetData("RV3_LimitGroupTable",
            RV3_LimitGroupTable.GetInstance, _StageID);
         return (data == null) ? null : data as RV3_LimitGroupTable;
      }
       #endregion
      #region --- RV3_ModeTable getter ---
      /// <summary>
      /// All RV3_ModeTable rows.
      /// </summary>
      public static RV3_ModeTable[] GetRV3_ModeTables () {
         var datas = GetDatas("RV3_ModeTable",
            RV3_ModeTable.GetInstance);
         var newDatas = new RV3_ModeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ModeTable row for _ID.
      /// </summary>
      public static RV3_ModeTable GetRV3_ModeTable (int _ID) {
         var data = GetData("RV3_ModeTable",
            RV3_ModeTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ModeTable;
      }
       #endregion
      #region --- RV3_MultiPlayAIName getter ---
      /// <summary>
      /// All RV3_MultiPlayAIName rows.
      /// </summary>
      public static RV3_MultiPlayAIName[] GetRV3_MultiPlayAINames () {
         var datas = GetDatas("RV3_MultiPlayAIName",
            RV3_MultiPlayAIName.GetInstance);
         var newDatas = new RV3_MultiPlayAIName[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayAIName row for _ID.
      /// </summary>
      public static RV3_MultiPlayAIName GetRV3_MultiPlayAIName (int _ID) {
         var data = GetData("RV3_MultiPlayAIName",
            RV3_MultiPlayAIName.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayAIName;
      }
       #endregion
      #region --- RV3_MultiPlayAINation getter ---
      /// <summary>
      /// All RV3_MultiPlayAINation rows.
      /// </summary>
      public static RV3_MultiPlayAINation[] GetRV3_MultiPlayAINations () {
         var datas = GetDatas("RV3_MultiPlayAINation",
            RV3_MultiPlayAINation.GetInstance);
         var newDatas = new RV3_MultiPlayAINation[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayAINation row for _ID.
      /// </summary>
      public static RV3_MultiPlayAINation GetRV3_MultiPlayAINation (int _ID) {
         var data = GetData("RV3_MultiPlayAINation",
            RV3_MultiPlayAINation.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayAINation;
      }
       #endregion
      #region --- RV3_MultiPlayAITable getter ---
      /// <summary>
      /// All RV3_MultiPlayAITable rows.
      /// </summary>
      public static RV3_MultiPlayAITable[] GetRV3_MultiPlayAITables () {
         var datas = GetDatas("RV3_MultiPlayAITable",
            RV3_MultiPlayAITable.GetInstance);
         var newDatas = new RV3_MultiPlayAITable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayAITable row for _ID, or null.
      /// </summary>
      public static RV3_MultiPlayAITable GetRV3_MultiPlayAITable (int _ID) {
         var data = GetData("RV3_MultiPlayAITable",
            RV3_MultiPlayAITable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayAITable;
      }
       #endregion
      #region --- RV3_MultiPlayContainerTable getter ---
      /// <summary>
      /// All RV3_MultiPlayContainerTable rows.
      /// </summary>
      public static RV3_MultiPlayContainerTable[] GetRV3_MultiPlayContainerTables () {
         var datas = GetDatas("RV3_MultiPlayContainerTable",
            RV3_MultiPlayContainerTable.GetInstance);
         var newDatas = new RV3_MultiPlayContainerTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayContainerTable row for _ID.
      /// </summary>
      public static RV3_MultiPlayContainerTable GetRV3_MultiPlayContainerTable (int _ID) {
         var data = GetData("RV3_MultiPlayContainerTable",
            RV3_MultiPlayContainerTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayContainerTable;
      }
       #endregion
      #region --- RV3_MultiPlayLPTable getter ---
      /// <summary>
      /// All RV3_MultiPlayLPTable rows.
      /// </summary>
      public static RV3_MultiPlayLPTable[] GetRV3_MultiPlayLPTables () {
         var datas = GetDatas("RV3_MultiPlayLPTable",
            RV3_MultiPlayLPTable.GetInstance);
         var newDatas = new RV3_MultiPlayLPTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayLPTable row for _ID.
      /// </summary>
      public static RV3_MultiPlayLPTable GetRV3_MultiPlayLPTable (int _ID) {
         var data = GetData("RV3_MultiPlayLPTable",
            RV3_MultiPlayLPTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayLPTable;
      }
       #endregion
      #region --- RV3_MultiPlayMapTable getter ---
      /// <summary>
      /// All RV3_MultiPlayMapTable rows.
      /// </summary>
      public static RV3_MultiPlayMapTable[] GetRV3_MultiPlayMapTables () {
         var datas = GetDatas("RV3_MultiPlayMapTable",
            RV3_MultiPlayMapTable.GetInstance);
         var newDatas = new RV3_MultiPlayMapTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayMapTable row for _ID.
      /// </summary>
      public static RV3_MultiPlayMapTable GetRV3_MultiPlayMapTable (int _ID) {
         var data = GetData("RV3_MultiPlayMapTable",
            RV3_MultiPlayMapTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayMapTable;
      }
       #endregion
      #region --- RV3_MultiPlayRewardTable getter ---
      /// <summary>
      /// All RV3_MultiPlayRewardTable rows.
      /// </summary>
      public static RV3_MultiPlayRewardTable[] GetRV3_MultiPlayRewardTables () {
         var datas = GetDatas("RV3_MultiPlayRewardTable",
            RV3_MultiPlayRewardTable.GetInstance);
         var newDatas = new RV3_MultiPlayRewardTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_MultiPlayRewardTable row for _ID, or null.
      /// </summary>
      public static RV3_MultiPlayRewardTable GetRV3_MultiPlayRewardTable (int _ID) {
         var data = GetData("RV3_MultiPlayRewardTable",
            RV3_MultiPlayRewardTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_MultiPlayRewardTable;
      }
       #endregion
      #region --- RV3_NationTable getter ---
      /// <summary>
      /// All RV3_NationTable rows.
      /// </summary>
      public static RV3_NationTable[] GetRV3_NationTables () {
         var datas = GetDatas("RV3_NationTable",
            RV3_NationTable.GetInstance);
         var newDatas = new RV3_NationTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// The key is an eNationType value despite the parameter name _ID; it is boxed as the single
      /// key.
      /// </summary>
      public static RV3_NationTable GetRV3_NationTable (eNationType _ID) {
         var data = GetData("RV3_NationTable",
            RV3_NationTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_NationTable;
      }
       #endregion
      #region --- RV3_NitroChargeSpeedTable getter ---
      /// <summary>
      /// All RV3_NitroChargeSpeedTable rows.
      /// </summary>
      public static RV3_NitroChargeSpeedTable[] GetRV3_NitroChargeSpeedTables () {
         var datas = GetDatas("RV3_NitroChargeSpeedTable",
            RV3_NitroChargeSpeedTable.GetInstance);
         var newDatas = new RV3_NitroChargeSpeedTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_NitroChargeSpeedTable row for _ID.
      /// </summary>
      public static RV3_NitroChargeSpeedTable GetRV3_NitroChargeSpeedTable (int _ID) {
         var data = GetData("RV3_NitroChargeSpeedTable",
            RV3_NitroChargeSpeedTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_NitroChargeSpeedTable;
      }
       #endregion
      #region --- RV3_NitroChargeTimeTable getter ---
      /// <summary>
      /// All RV3_NitroChargeTimeTable rows.
      /// </summary>
      public static RV3_NitroChargeTimeTable[] GetRV3_NitroChargeTimeTables () {
         var datas = GetDatas("RV3_NitroChargeTimeTable",
            RV3_NitroChargeTimeTable.GetInstance);
         var newDatas = new RV3_NitroChargeTimeTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_NitroChargeTimeTable row for _ID.
      /// </summary>
      public static RV3_NitroChargeTimeTable GetRV3_NitroChargeTimeTable (int _ID) {
         var data = GetData("RV3_NitroChargeTimeTable",
            RV3_NitroChargeTimeTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_NitroChargeTimeTable;
      }
       #endregion
      #region --- RV3_NitroUseTable getter ---
      /// <summary>
      /// All RV3_NitroUseTable rows.
      /// </summary>
      public static RV3_NitroUseTable[] GetRV3_NitroUseTables () {
         var datas = GetDatas("RV3_NitroUseTable",
            RV3_NitroUseTable.GetInstance);
         var newDatas = new RV3_NitroUseTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_NitroUseTable row for _ID.
      /// </summary>
      public static RV3_NitroUseTable GetRV3_NitroUseTable (int _ID) {
         var data = GetData("RV3_NitroUseTable",
            RV3_NitroUseTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_NitroUseTable;
      }
       #endregion
      #region --- RV3_PackageSET getter ---
      /// <summary>
      /// All RV3_PackageSET rows.
      /// </summary>
      public static RV3_PackageSET[] GetRV3_PackageSETs () {
         var datas = GetDatas("RV3_PackageSET",
            RV3_PackageSET.GetInstance);
         var newDatas = new RV3_PackageSET[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by _SubID, which is passed as the single key of the RV3_PackageSET query.
      /// </summary>
      public static RV3_PackageSET GetRV3_PackageSET (int _SubID) {
         var data = GetData("RV3_PackageSET",
            RV3_PackageSET.GetInstance, _SubID);
         return (data == null) ? null : data as RV3_PackageSET;
      }
       #endregion
      #region --- RV3_PackageShopGoods getter ---
      /// <summary>
      /// All RV3_PackageShopGoods rows; the doubled s comes from adding s to the table name.
      /// </summary>
      public static RV3_PackageShopGoods[] GetRV3_PackageShopGoodss () {
         var datas = GetDatas("RV3_PackageShopGoods",
            RV3_PackageShopGoods.GetInstance);
         var newDatas = new RV3_PackageShopGoods[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_PackageShopGoods row for _ID.
      /// </summary>
      public static RV3_PackageShopGoods GetRV3_PackageShopGoods (int _ID) {
         var data = GetData("RV3_PackageShopGoods",
            RV3_PackageShopGoods.GetInstance, _ID);
         return (data == null) ? null : data as RV3_PackageShopGoods;
      }
       #endregion
      #region --- RV3_RCCollectTable getter ---
      /// <summary>
      /// All RV3_RCCollectTable rows.
      /// </summary>
      public static RV3_RCCollectTable[] GetRV3_RCCollectTables () {
         var datas = GetDatas("RV3_RCCollectTable",
            RV3_RCCollectTable.GetInstance);
         var newDatas = new RV3_RCCollectTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_RCCollectTable row for _ID.
      /// </summary>
      public static RV3_RCCollectTable GetRV3_RCCollectTable (int _ID) {
         var data = GetData("RV3_RCCollectTable",
            RV3_RCCollectTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_RCCollectTable;
      }
       #endregion
      #region --- RV3_SalePackageTable getter ---
      /// <summary>
      /// All RV3_SalePackageTable rows.
      /// </summary>
      public static RV3_SalePackageTable[] GetRV3_SalePackageTables () {
         var datas = GetDatas("RV3_SalePackageTable",
            RV3_SalePackageTable.GetInstance);
         var newDatas = new RV3_SalePackageTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_SalePackageTable row for _ID, or null.
      /// </summary>
      public static RV3_SalePackageTable GetRV3_SalePackageTable (int _ID) {
         var data = GetData("RV3_SalePackageTable",
            RV3_SalePackageTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_SalePackageTable;
      }
       #endregion
      #region --- RV3_ScenarioChapterTable getter ---
      /// <summary>
      /// All RV3_ScenarioChapterTable rows, across every chapter, stage and position.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTables () {
         var datas = GetDatas("RV3_ScenarioChapterTable",
            RV3_ScenarioChapterTable.GetInstance);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Three-part key: the four-argument GetData overload is chosen, GetInstance converts to
      /// SQESelectTripleKey.GetDataInstanceDelegate, and the SelectTripleKey query receives
      /// _ChapterID, _StageID and the boxed _ScenarioPosition in that order.
      /// </summary>
      public static RV3_ScenarioChapterTable GetRV3_ScenarioChapterTable (int _ChapterID, int _StageID, eScenarioPosition _ScenarioPosition) {
         var data = GetData("RV3_ScenarioChapterTable",
            RV3_ScenarioChapterTable.GetInstance, _ChapterID, _StageID, _ScenarioPosition);
         return (data == null) ? null : data as RV3_ScenarioChapterTable;
      }
      /// <summary>
      /// Rows matching only _ChapterID, read with the SelectSingleKey_1_of_3 query and any number
      /// of results.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID (int _ChapterID) {
         var datas = GetSingleKeyData_1_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _ChapterID);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows matching only _StageID, read with the SelectSingleKey_2_of_3 query.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_StageID (int _StageID) {
         var datas = GetSingleKeyData_2_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _StageID);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows matching only _ScenarioPosition, read with the SelectSingleKey_3_of_3 query.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ScenarioPosition (eScenarioPosition _ScenarioPosition) {
         var datas = GetSingleKeyData_3_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _ScenarioPosition);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows matching _ChapterID and _StageID with any position, read with the
      /// SelectDoubleKey_1_2_of_3 query through ExecuteForMulti.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID_StageID (int _ChapterID, int _StageID) {
         var datas = GetDoubleKeyData_1_2_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _ChapterID, _StageID);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows matching _ChapterID and _ScenarioPosition, read with the SelectDoubleKey_1_3_of_3
      /// query; the middle key is left free.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID_ScenarioPosition (int _ChapterID, eScenarioPosition _ScenarioPosition) {
         var datas = GetDoubleKeyData_1_3_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _ChapterID, _ScenarioPosition);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows matching _StageID and _ScenarioPosition in any chapter, read with the
      /// SelectDoubleKey_2_3_of_3 query.
      /// </summary>
      public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_StageID_ScenarioPosition (int _StageID, eScenarioPosition _ScenarioPosition) {
         var datas = GetDoubleKeyData_2_3_of_3("RV3_ScenarioChapterTable",
             RV3_ScenarioChapterTable.GetInstance, _StageID, _ScenarioPosition);
         var newDatas = new RV3_ScenarioChapterTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioLevelTable getter ---
      /// <summary>
      /// All RV3_ScenarioLevelTable rows.
      /// </summary>
      public static RV3_ScenarioLevelTable[] GetRV3_ScenarioLevelTables () {
         var datas = GetDatas("RV3_ScenarioLevelTable",
            RV3_ScenarioLevelTable.GetInstance);
         var newDatas = new RV3_ScenarioLevelTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by _LevelID, the single key of the RV3_ScenarioLevelTable query.
      /// </summary>
      public static RV3_ScenarioLevelTable GetRV3_ScenarioLevelTable (int _LevelID) {
         var data = GetData("RV3_ScenarioLevelTable",
            RV3_ScenarioLevelTable.GetInstance, _LevelID);
         return (data == null) ? null : data as RV3_ScenarioLevelTable;
      }
       #endregion
      #region --- RV3_ScenarioTable getter ---
      /// <summary>
      /// All RV3_ScenarioTable rows. InserStringTable drops, recreates and refills this table for
      /// the chosen language, so the result reflects the last language load.
      /// </summary>
      public static RV3_ScenarioTable[] GetRV3_ScenarioTables () {
         var datas = GetDatas("RV3_ScenarioTable",
            RV3_ScenarioTable.GetInstance);
         var newDatas = new RV3_ScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// One line of one scenario: _ScenarioID and _TalkID go to the double-key query.
      /// </summary>
      public static RV3_ScenarioTable GetRV3_ScenarioTable (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable",
            RV3_ScenarioTable.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable;
      }
      /// <summary>
      /// Every talk row of one scenario, read with the SelectSingleKey_1_of_2 query.
      /// </summary>
      public static RV3_ScenarioTable[] GetRV3_ScenarioTable_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable",
             RV3_ScenarioTable.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Rows with the given _TalkID across all scenarios, read with the SelectSingleKey_2_of_2
      /// query.
      /// </summary>
      public static RV3_ScenarioTable[] GetRV3_ScenarioTable_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable",
             RV3_ScenarioTable.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_CN getter ---
      /// <summary>
      /// All RV3_ScenarioTable_CN rows; each per-language variant below has its own table name,
      /// queries and row type.
      /// </summary>
      public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CNs () {
         var datas = GetDatas("RV3_ScenarioTable_CN",
            RV3_ScenarioTable_CN.GetInstance);
         var newDatas = new RV3_ScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_CN row for the _ScenarioID and _TalkID pair.
      /// </summary>
      public static RV3_ScenarioTable_CN GetRV3_ScenarioTable_CN (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_CN",
            RV3_ScenarioTable_CN.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_CN;
      }
      /// <summary>
      /// RV3_ScenarioTable_CN rows of one scenario.
      /// </summary>
      public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CN_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_CN",
             RV3_ScenarioTable_CN.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_CN rows with one _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CN_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_CN",
             RV3_ScenarioTable_CN.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_DE getter ---
      /// <summary>
      /// All RV3_ScenarioTable_DE rows.
      /// </summary>
      public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DEs () {
         var datas = GetDatas("RV3_ScenarioTable_DE",
            RV3_ScenarioTable_DE.GetInstance);
         var newDatas = new RV3_ScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_DE row for _ScenarioID and _TalkID, or null.
      /// </summary>
      public static RV3_ScenarioTable_DE GetRV3_ScenarioTable_DE (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_DE",
            RV3_ScenarioTable_DE.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_DE;
      }
      /// <summary>
      /// RV3_ScenarioTable_DE rows of one scenario.
      /// </summary>
      public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DE_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_DE",
             RV3_ScenarioTable_DE.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_DE rows with one _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DE_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_DE",
             RV3_ScenarioTable_DE.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_EN getter ---
      /// <summary>
      /// All RV3_ScenarioTable_EN rows.
      /// </summary>
      public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_ENs () {
         var datas = GetDatas("RV3_ScenarioTable_EN",
            RV3_ScenarioTable_EN.GetInstance);
         var newDatas = new RV3_ScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_EN row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_EN GetRV3_ScenarioTable_EN (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_EN",
            RV3_ScenarioTable_EN.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_EN;
      }
      /// <summary>
      /// RV3_ScenarioTable_EN rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_EN_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_EN",
             RV3_ScenarioTable_EN.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_EN rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_EN_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_EN",
             RV3_ScenarioTable_EN.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_ES getter ---
      /// <summary>
      /// All RV3_ScenarioTable_ES rows.
      /// </summary>
      public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ESs () {
         var datas = GetDatas("RV3_ScenarioTable_ES",
            RV3_ScenarioTable_ES.GetInstance);
         var newDatas = new RV3_ScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_ES row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_ES GetRV3_ScenarioTable_ES (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_ES",
            RV3_ScenarioTable_ES.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_ES;
      }
      /// <summary>
      /// RV3_ScenarioTable_ES rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ES_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_ES",
             RV3_ScenarioTable_ES.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_ES rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ES_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_ES",
             RV3_ScenarioTable_ES.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_FR getter ---
      /// <summary>
      /// All RV3_ScenarioTable_FR rows.
      /// </summary>
      public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FRs () {
         var datas = GetDatas("RV3_ScenarioTable_FR",
            RV3_ScenarioTable_FR.GetInstance);
         var newDatas = new RV3_ScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_FR row for the key pair, or null.
      /// </summary>
      public static RV3_ScenarioTable_FR GetRV3_ScenarioTable_FR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_FR",
            RV3_ScenarioTable_FR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_FR;
      }
      /// <summary>
      /// RV3_ScenarioTable_FR rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_FR",
             RV3_ScenarioTable_FR.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_FR rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_FR",
             RV3_ScenarioTable_FR.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_IT getter ---
      /// <summary>
      /// All RV3_ScenarioTable_IT rows.
      /// </summary>
      public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_ITs () {
         var datas = GetDatas("RV3_ScenarioTable_IT",
            RV3_ScenarioTable_IT.GetInstance);
         var newDatas = new RV3_ScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_IT row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_IT GetRV3_ScenarioTable_IT (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_IT",
            RV3_ScenarioTable_IT.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_IT;
      }
      /// <summary>
      /// RV3_ScenarioTable_IT rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_IT_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_IT",
             RV3_ScenarioTable_IT.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_IT rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_IT_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_IT",
             RV3_ScenarioTable_IT.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_JP getter ---
      /// <summary>
      /// All RV3_ScenarioTable_JP rows.
      /// </summary>
      public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JPs () {
         var datas = GetDatas("RV3_ScenarioTable_JP",
            RV3_ScenarioTable_JP.GetInstance);
         var newDatas = new RV3_ScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_JP row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_JP GetRV3_ScenarioTable_JP (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_JP",
            RV3_ScenarioTable_JP.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_JP;
      }
      /// <summary>
      /// RV3_ScenarioTable_JP rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JP_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_JP",
             RV3_ScenarioTable_JP.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_JP rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JP_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_JP",
             RV3_ScenarioTable_JP.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_KR getter ---
      /// <summary>
      /// All RV3_ScenarioTable_KR rows.
      /// </summary>
      public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KRs () {
         var datas = GetDatas("RV3_ScenarioTable_KR",
            RV3_ScenarioTable_KR.GetInstance);
         var newDatas = new RV3_ScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_KR row for the key pair, or null.
      /// </summary>
      public static RV3_ScenarioTable_KR GetRV3_ScenarioTable_KR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_KR",
            RV3_ScenarioTable_KR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_KR;
      }
      /// <summary>
      /// RV3_ScenarioTable_KR rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_KR",
             RV3_ScenarioTable_KR.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_KR rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_KR",
             RV3_ScenarioTable_KR.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_PT getter ---
      /// <summary>
      /// All RV3_ScenarioTable_PT rows.
      /// </summary>
      public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PTs () {
         var datas = GetDatas("RV3_ScenarioTable_PT",
            RV3_ScenarioTable_PT.GetInstance);
         var newDatas = new RV3_ScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_PT row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_PT GetRV3_ScenarioTable_PT (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_PT",
            RV3_ScenarioTable_PT.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_PT;
      }
      /// <summary>
      /// RV3_ScenarioTable_PT rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PT_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_PT",
             RV3_ScenarioTable_PT.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_PT rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PT_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_PT",
             RV3_ScenarioTable_PT.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_RU getter ---
      /// <summary>
      /// All RV3_ScenarioTable_RU rows.
      /// </summary>
      public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RUs () {
         var datas = GetDatas("RV3_ScenarioTable_RU",
            RV3_ScenarioTable_RU.GetInstance);
         var newDatas = new RV3_ScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_RU row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_RU GetRV3_ScenarioTable_RU (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_RU",
            RV3_ScenarioTable_RU.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_RU;
      }
      /// <summary>
      /// RV3_ScenarioTable_RU rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RU_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_RU",
             RV3_ScenarioTable_RU.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_RU rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RU_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_RU",
             RV3_ScenarioTable_RU.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_TR getter ---
      /// <summary>
      /// All RV3_ScenarioTable_TR rows.
      /// </summary>
      public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TRs () {
         var datas = GetDatas("RV3_ScenarioTable_TR",
            RV3_ScenarioTable_TR.GetInstance);
         var newDatas = new RV3_ScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_TR row for the key pair, or null.
      /// </summary>
      public static RV3_ScenarioTable_TR GetRV3_ScenarioTable_TR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_TR",
            RV3_ScenarioTable_TR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_TR;
      }
      /// <summary>
      /// RV3_ScenarioTable_TR rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_TR",
             RV3_ScenarioTable_TR.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_TR rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_TR",
             RV3_ScenarioTable_TR.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ScenarioTable_TW getter ---
      /// <summary>
      /// All RV3_ScenarioTable_TW rows.
      /// </summary>
      public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TWs () {
         var datas = GetDatas("RV3_ScenarioTable_TW",
            RV3_ScenarioTable_TW.GetInstance);
         var newDatas = new RV3_ScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_TW row for the key pair.
      /// </summary>
      public static RV3_ScenarioTable_TW GetRV3_ScenarioTable_TW (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_ScenarioTable_TW",
            RV3_ScenarioTable_TW.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_ScenarioTable_TW;
      }
      /// <summary>
      /// RV3_ScenarioTable_TW rows for _ScenarioID.
      /// </summary>
      public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TW_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_TW",
             RV3_ScenarioTable_TW.GetInstance, _ScenarioID);
         var newDatas = new RV3_ScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ScenarioTable_TW rows for _TalkID.
      /// </summary>
      public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TW_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_TW",
             RV3_ScenarioTable_TW.GetInstance, _TalkID);
         var newDatas = new RV3_ScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_ShopGoodsTable getter ---
      /// <summary>
      /// All RV3_ShopGoodsTable rows.
      /// </summary>
      public static RV3_ShopGoodsTable[] GetRV3_ShopGoodsTables () {
         var datas = GetDatas("RV3_ShopGoodsTable",
            RV3_ShopGoodsTable.GetInstance);
         var newDatas = new RV3_ShopGoodsTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ShopGoodsTable row for _ID.
      /// </summary>
      public static RV3_ShopGoodsTable GetRV3_ShopGoodsTable (int _ID) {
         var data = GetData("RV3_ShopGoodsTable",
            RV3_ShopGoodsTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ShopGoodsTable;
      }
       #endregion
      #region --- RV3_ShopRandomTable getter ---
      /// <summary>
      /// All RV3_ShopRandomTable rows.
      /// </summary>
      public static RV3_ShopRandomTable[] GetRV3_ShopRandomTables () {
         var datas = GetDatas("RV3_ShopRandomTable",
            RV3_ShopRandomTable.GetInstance);
         var newDatas = new RV3_ShopRandomTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ShopRandomTable row for _ID.
      /// </summary>
      public static RV3_ShopRandomTable GetRV3_ShopRandomTable (int _ID) {
         var data = GetData("RV3_ShopRandomTable",
            RV3_ShopRandomTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ShopRandomTable;
      }
       #endregion
      #region --- RV3_ShopTable getter ---
      /// <summary>
      /// All RV3_ShopTable rows.
      /// </summary>
      public static RV3_ShopTable[] GetRV3_ShopTables () {
         var datas = GetDatas("RV3_ShopTable",
            RV3_ShopTable.GetInstance);
         var newDatas = new RV3_ShopTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_ShopTable row for _ID, or null.
      /// </summary>
      public static RV3_ShopTable GetRV3_ShopTable (int _ID) {
         var data = GetData("RV3_ShopTable",
            RV3_ShopTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_ShopTable;
      }
       #endregion
      #region --- RV3_StringEnumTable getter ---
      /// <summary>
      /// All RV3_StringEnumTable rows. InserStringTable drops and refills this table from the
      /// bundle asset for the chosen language.
      /// </summary>
      public static RV3_StringEnumTable[] GetRV3_StringEnumTables () {
         var datas = GetDatas("RV3_StringEnumTable",
            RV3_StringEnumTable.GetInstance);
         var newDatas = new RV3_StringEnumTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Unlike the numeric tables, this one is keyed by a string _ID, passed unchanged as the
      /// object key.
      /// </summary>
      public static RV3_StringEnumTable GetRV3_StringEnumTable (string _ID) {
         var data = GetData("RV3_StringEnumTable",
            RV3_StringEnumTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable;
      }
       #endregion
      #region --- RV3_StringEnumTable_CN getter ---
      /// <summary>
      /// All RV3_StringEnumTable_CN rows.
      /// </summary>
      public static RV3_StringEnumTable_CN[] GetRV3_StringEnumTable_CNs () {
         var datas = GetDatas("RV3_StringEnumTable_CN",
            RV3_StringEnumTable_CN.GetInstance);
         var newDatas = new RV3_StringEnumTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_CN row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_CN GetRV3_StringEnumTable_CN (string _ID) {
         var data = GetData("RV3_StringEnumTable_CN",
            RV3_StringEnumTable_CN.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_CN;
      }
       #endregion
      #region --- RV3_StringEnumTable_DE getter ---
      /// <summary>
      /// All RV3_StringEnumTable_DE rows.
      /// </summary>
      public static RV3_StringEnumTable_DE[] GetRV3_StringEnumTable_DEs () {
         var datas = GetDatas("RV3_StringEnumTable_DE",
            RV3_StringEnumTable_DE.GetInstance);
         var newDatas = new RV3_StringEnumTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_DE row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_DE GetRV3_StringEnumTable_DE (string _ID) {
         var data = GetData("RV3_StringEnumTable_DE",
            RV3_StringEnumTable_DE.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_DE;
      }
       #endregion
      #region --- RV3_StringEnumTable_EN getter ---
      /// <summary>
      /// All RV3_StringEnumTable_EN rows.
      /// </summary>
      public static RV3_StringEnumTable_EN[] GetRV3_StringEnumTable_ENs () {
         var datas = GetDatas("RV3_StringEnumTable_EN",
            RV3_StringEnumTable_EN.GetInstance);
         var newDatas = new RV3_StringEnumTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_EN row for the string _ID, or null.
      /// </summary>
      public static RV3_StringEnumTable_EN GetRV3_StringEnumTable_EN (string _ID) {
         var data = GetData("RV3_StringEnumTable_EN",
            RV3_StringEnumTable_EN.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_EN;
      }
       #endregion
      #region --- RV3_StringEnumTable_ES getter ---
      /// <summary>
      /// All RV3_StringEnumTable_ES rows.
      /// </summary>
      public static RV3_StringEnumTable_ES[] GetRV3_StringEnumTable_ESs () {
         var datas = GetDatas("RV3_StringEnumTable_ES",
            RV3_StringEnumTable_ES.GetInstance);
         var newDatas = new RV3_StringEnumTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_ES row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_ES GetRV3_StringEnumTable_ES (string _ID) {
         var data = GetData("RV3_StringEnumTable_ES",
            RV3_StringEnumTable_ES.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_ES;
      }
       #endregion
      #region --- RV3_StringEnumTable_FR getter ---
      /// <summary>
      /// All RV3_StringEnumTable_FR rows.
      /// </summary>
      public static RV3_StringEnumTable_FR[] GetRV3_StringEnumTable_FRs () {
         var datas = GetDatas("RV3_StringEnumTable_FR",
            RV3_StringEnumTable_FR.GetInstance);
         var newDatas = new RV3_StringEnumTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_FR row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_FR GetRV3_StringEnumTable_FR (string _ID) {
         var data = GetData("RV3_StringEnumTable_FR",
            RV3_StringEnumTable_FR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_FR;
      }
       #endregion
      #region --- RV3_StringEnumTable_IT getter ---
      /// <summary>
      /// All RV3_StringEnumTable_IT rows.
      /// </summary>
      public static RV3_StringEnumTable_IT[] GetRV3_StringEnumTable_ITs () {
         var datas = GetDatas("RV3_StringEnumTable_IT",
            RV3_StringEnumTable_IT.GetInstance);
         var newDatas = new RV3_StringEnumTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_IT row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_IT GetRV3_StringEnumTable_IT (string _ID) {
         var data = GetData("RV3_StringEnumTable_IT",
            RV3_StringEnumTable_IT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_IT;
      }
       #endregion
      #region --- RV3_StringEnumTable_JP getter ---
      /// <summary>
      /// All RV3_StringEnumTable_JP rows.
      /// </summary>
      public static RV3_StringEnumTable_JP[] GetRV3_StringEnumTable_JPs () {
         var datas = GetDatas("RV3_StringEnumTable_JP",
            RV3_StringEnumTable_JP.GetInstance);
         var newDatas = new RV3_StringEnumTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_JP row for the string _ID, or null.
      /// </summary>
      public static RV3_StringEnumTable_JP GetRV3_StringEnumTable_JP (string _ID) {
         var data = GetData("RV3_StringEnumTable_JP",
            RV3_StringEnumTable_JP.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_JP;
      }
       #endregion
      #region --- RV3_StringEnumTable_KR getter ---
      /// <summary>
      /// All RV3_StringEnumTable_KR rows.
      /// </summary>
      public static RV3_StringEnumTable_KR[] GetRV3_StringEnumTable_KRs () {
         var datas = GetDatas("RV3_StringEnumTable_KR",
            RV3_StringEnumTable_KR.GetInstance);
         var newDatas = new RV3_StringEnumTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_KR row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_KR GetRV3_StringEnumTable_KR (string _ID) {
         var data = GetData("RV3_StringEnumTable_KR",
            RV3_StringEnumTable_KR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_KR;
      }
       #endregion
      #region --- RV3_StringEnumTable_PO getter ---
      /// <summary>
      /// All RV3_StringEnumTable_PO rows; this suffix has no matching StringTable, ScenarioTable or
      /// TutorialScenarioTable variant here.
      /// </summary>
      public static RV3_StringEnumTable_PO[] GetRV3_StringEnumTable_POs () {
         var datas = GetDatas("RV3_StringEnumTable_PO",
            RV3_StringEnumTable_PO.GetInstance);
         var newDatas = new RV3_StringEnumTable_PO[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_PO row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_PO GetRV3_StringEnumTable_PO (string _ID) {
         var data = GetData("RV3_StringEnumTable_PO",
            RV3_StringEnumTable_PO.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_PO;
      }
       #endregion
      #region --- RV3_StringEnumTable_PT getter ---
      /// <summary>
      /// All RV3_StringEnumTable_PT rows.
      /// </summary>
      public static RV3_StringEnumTable_PT[] GetRV3_StringEnumTable_PTs () {
         var datas = GetDatas("RV3_StringEnumTable_PT",
            RV3_StringEnumTable_PT.GetInstance);
         var newDatas = new RV3_StringEnumTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_PT row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_PT GetRV3_StringEnumTable_PT (string _ID) {
         var data = GetData("RV3_StringEnumTable_PT",
            RV3_StringEnumTable_PT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_PT;
      }
       #endregion
      #region --- RV3_StringEnumTable_RU getter ---
      /// <summary>
      /// All RV3_StringEnumTable_RU rows.
      /// </summary>
      public static RV3_StringEnumTable_RU[] GetRV3_StringEnumTable_RUs () {
         var datas = GetDatas("RV3_StringEnumTable_RU",
            RV3_StringEnumTable_RU.GetInstance);
         var newDatas = new RV3_StringEnumTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_RU row for the string _ID, or null.
      /// </summary>
      public static RV3_StringEnumTable_RU GetRV3_StringEnumTable_RU (string _ID) {
         var data = GetData("RV3_StringEnumTable_RU",
            RV3_StringEnumTable_RU.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_RU;
      }
       #endregion
      #region --- RV3_StringEnumTable_TR getter ---
      /// <summary>
      /// All RV3_StringEnumTable_TR rows.
      /// </summary>
      public static RV3_StringEnumTable_TR[] GetRV3_StringEnumTable_TRs () {
         var datas = GetDatas("RV3_StringEnumTable_TR",
            RV3_StringEnumTable_TR.GetInstance);
         var newDatas = new RV3_StringEnumTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_TR row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_TR GetRV3_StringEnumTable_TR (string _ID) {
         var data = GetData("RV3_StringEnumTable_TR",
            RV3_StringEnumTable_TR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_TR;
      }
       #endregion
      #region --- RV3_StringEnumTable_TW getter ---
      /// <summary>
      /// All RV3_StringEnumTable_TW rows.
      /// </summary>
      public static RV3_StringEnumTable_TW[] GetRV3_StringEnumTable_TWs () {
         var datas = GetDatas("RV3_StringEnumTable_TW",
            RV3_StringEnumTable_TW.GetInstance);
         var newDatas = new RV3_StringEnumTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringEnumTable_TW row for the string _ID.
      /// </summary>
      public static RV3_StringEnumTable_TW GetRV3_StringEnumTable_TW (string _ID) {
         var data = GetData("RV3_StringEnumTable_TW",
            RV3_StringEnumTable_TW.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringEnumTable_TW;
      }
       #endregion
      #region --- RV3_StringTable getter ---
      /// <summary>
      /// All RV3_StringTable rows. InserStringTable drops, recreates and refills this table, so the
      /// rows belong to the language loaded last.
      /// </summary>
      public static RV3_StringTable[] GetRV3_StringTables () {
         var datas = GetDatas("RV3_StringTable",
            RV3_StringTable.GetInstance);
         var newDatas = new RV3_StringTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable row for the int _ID.
      /// </summary>
      public static RV3_StringTable GetRV3_StringTable (int _ID) {
         var data = GetData("RV3_StringTable",
            RV3_StringTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable;
      }
       #endregion
      #region --- RV3_StringTable_CN getter ---
      /// <summary>
      /// All RV3_StringTable_CN rows.
      /// </summary>
      public static RV3_StringTable_CN[] GetRV3_StringTable_CNs () {
         var datas = GetDatas("RV3_StringTable_CN",
            RV3_StringTable_CN.GetInstance);
         var newDatas = new RV3_StringTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_CN row for _ID.
      /// </summary>
      public static RV3_StringTable_CN GetRV3_StringTable_CN (int _ID) {
         var data = GetData("RV3_StringTable_CN",
            RV3_StringTable_CN.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_CN;
      }
       #endregion
      #region --- RV3_StringTable_DE getter ---
      /// <summary>
      /// All RV3_StringTable_DE rows.
      /// </summary>
      public static RV3_StringTable_DE[] GetRV3_StringTable_DEs () {
         var datas = GetDatas("RV3_StringTable_DE",
            RV3_StringTable_DE.GetInstance);
         var newDatas = new RV3_StringTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_DE row for _ID, or null.
      /// </summary>
      public static RV3_StringTable_DE GetRV3_StringTable_DE (int _ID) {
         var data = GetData("RV3_StringTable_DE",
            RV3_StringTable_DE.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_DE;
      }
       #endregion
      #region --- RV3_StringTable_EN getter ---
      /// <summary>
      /// All RV3_StringTable_EN rows.
      /// </summary>
      public static RV3_StringTable_EN[] GetRV3_StringTable_ENs () {
         var datas = GetDatas("RV3_StringTable_EN",
            RV3_StringTable_EN.GetInstance);
         var newDatas = new RV3_StringTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_EN row for _ID.
      /// </summary>
      public static RV3_StringTable_EN GetRV3_StringTable_EN (int _ID) {
         var data = GetData("RV3_StringTable_EN",
            RV3_StringTable_EN.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_EN;
      }
       #endregion
      #region --- RV3_StringTable_ES getter ---
      /// <summary>
      /// All RV3_StringTable_ES rows.
      /// </summary>
      public static RV3_StringTable_ES[] GetRV3_StringTable_ESs () {
         var datas = GetDatas("RV3_StringTable_ES",
            RV3_StringTable_ES.GetInstance);
         var newDatas = new RV3_StringTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_ES row for _ID.
      /// </summary>
      public static RV3_StringTable_ES GetRV3_StringTable_ES (int _ID) {
         var data = GetData("RV3_StringTable_ES",
            RV3_StringTable_ES.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_ES;
      }
       #endregion
      #region --- RV3_StringTable_FR getter ---
      /// <summary>
      /// All RV3_StringTable_FR rows.
      /// </summary>
      public static RV3_StringTable_FR[] GetRV3_StringTable_FRs () {
         var datas = GetDatas("RV3_StringTable_FR",
            RV3_StringTable_FR.GetInstance);
         var newDatas = new RV3_StringTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_FR row for _ID.
      /// </summary>
      public static RV3_StringTable_FR GetRV3_StringTable_FR (int _ID) {
         var data = GetData("RV3_StringTable_FR",
            RV3_StringTable_FR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_FR;
      }
       #endregion
      #region --- RV3_StringTable_IT getter ---
      /// <summary>
      /// All RV3_StringTable_IT rows.
      /// </summary>
      public static RV3_StringTable_IT[] GetRV3_StringTable_ITs () {
         var datas = GetDatas("RV3_StringTable_IT",
            RV3_StringTable_IT.GetInstance);
         var newDatas = new RV3_StringTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_IT row for _ID, or null.
      /// </summary>
      public static RV3_StringTable_IT GetRV3_StringTable_IT (int _ID) {
         var data = GetData("RV3_StringTable_IT",
            RV3_StringTable_IT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_IT;
      }
       #endregion
      #region --- RV3_StringTable_JP getter ---
      /// <summary>
      /// All RV3_StringTable_JP rows.
      /// </summary>
      public static RV3_StringTable_JP[] GetRV3_StringTable_JPs () {
         var datas = GetDatas("RV3_StringTable_JP",
            RV3_StringTable_JP.GetInstance);
         var newDatas = new RV3_StringTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_JP row for _ID.
      /// </summary>
      public static RV3_StringTable_JP GetRV3_StringTable_JP (int _ID) {
         var data = GetData("RV3_StringTable_JP",
            RV3_StringTable_JP.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_JP;
      }
       #endregion
      #region --- RV3_StringTable_KR getter ---
      /// <summary>
      /// All RV3_StringTable_KR rows.
      /// </summary>
      public static RV3_StringTable_KR[] GetRV3_StringTable_KRs () {
         var datas = GetDatas("RV3_StringTable_KR",
            RV3_StringTable_KR.GetInstance);
         var newDatas = new RV3_StringTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_KR row for _ID.
      /// </summary>
      public static RV3_StringTable_KR GetRV3_StringTable_KR (int _ID) {
         var data = GetData("RV3_StringTable_KR",
            RV3_StringTable_KR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_KR;
      }
       #endregion
      #region --- RV3_StringTable_PT getter ---
      /// <summary>
      /// All RV3_StringTable_PT rows.
      /// </summary>
      public static RV3_StringTable_PT[] GetRV3_StringTable_PTs () {
         var datas = GetDatas("RV3_StringTable_PT",
            RV3_StringTable_PT.GetInstance);
         var newDatas = new RV3_StringTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_PT row for _ID.
      /// </summary>
      public static RV3_StringTable_PT GetRV3_StringTable_PT (int _ID) {
         var data = GetData("RV3_StringTable_PT",
            RV3_StringTable_PT.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_PT;
      }
       #endregion
      #region --- RV3_StringTable_RU getter ---
      /// <summary>
      /// All RV3_StringTable_RU rows.
      /// </summary>
      public static RV3_StringTable_RU[] GetRV3_StringTable_RUs () {
         var datas = GetDatas("RV3_StringTable_RU",
            RV3_StringTable_RU.GetInstance);
         var newDatas = new RV3_StringTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_RU row for _ID, or null.
      /// </summary>
      public static RV3_StringTable_RU GetRV3_StringTable_RU (int _ID) {
         var data = GetData("RV3_StringTable_RU",
            RV3_StringTable_RU.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_RU;
      }
       #endregion
      #region --- RV3_StringTable_TR getter ---
      /// <summary>
      /// All RV3_StringTable_TR rows.
      /// </summary>
      public static RV3_StringTable_TR[] GetRV3_StringTable_TRs () {
         var datas = GetDatas("RV3_StringTable_TR",
            RV3_StringTable_TR.GetInstance);
         var newDatas = new RV3_StringTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_TR row for _ID.
      /// </summary>
      public static RV3_StringTable_TR GetRV3_StringTable_TR (int _ID) {
         var data = GetData("RV3_StringTable_TR",
            RV3_StringTable_TR.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_TR;
      }
       #endregion
      #region --- RV3_StringTable_TW getter ---
      /// <summary>
      /// All RV3_StringTable_TW rows.
      /// </summary>
      public static RV3_StringTable_TW[] GetRV3_StringTable_TWs () {
         var datas = GetDatas("RV3_StringTable_TW",
            RV3_StringTable_TW.GetInstance);
         var newDatas = new RV3_StringTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_StringTable_TW row for _ID.
      /// </summary>
      public static RV3_StringTable_TW GetRV3_StringTable_TW (int _ID) {
         var data = GetData("RV3_StringTable_TW",
            RV3_StringTable_TW.GetInstance, _ID);
         return (data == null) ? null : data as RV3_StringTable_TW;
      }
       #endregion
      #region --- RV3_TipTable getter ---
      /// <summary>
      /// All RV3_TipTable rows.
      /// </summary>
      public static RV3_TipTable[] GetRV3_TipTables () {
         var datas = GetDatas("RV3_TipTable",
            RV3_TipTable.GetInstance);
         var newDatas = new RV3_TipTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TipTable row for _ID.
      /// </summary>
      public static RV3_TipTable GetRV3_TipTable (int _ID) {
         var data = GetData("RV3_TipTable",
            RV3_TipTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_TipTable;
      }
       #endregion
      #region --- RV3_TrackTable getter ---
      /// <summary>
      /// All RV3_TrackTable rows.
      /// </summary>
      public static RV3_TrackTable[] GetRV3_TrackTables () {
         var datas = GetDatas("RV3_TrackTable",
            RV3_TrackTable.GetInstance);
         var newDatas = new RV3_TrackTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TrackTable row for _ID, or null.
      /// </summary>
      public static RV3_TrackTable GetRV3_TrackTable (int _ID) {
         var data = GetData("RV3_TrackTable",
            RV3_TrackTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_TrackTable;
      }
       #endregion
      #region --- RV3_TrialRaceTable getter ---
      /// <summary>
      /// All RV3_TrialRaceTable rows.
      /// </summary>
      public static RV3_TrialRaceTable[] GetRV3_TrialRaceTables () {
         var datas = GetDatas("RV3_TrialRaceTable",
            RV3_TrialRaceTable.GetInstance);
         var newDatas = new RV3_TrialRaceTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TrialRaceTable row for _ID.
      /// </summary>
      public static RV3_TrialRaceTable GetRV3_TrialRaceTable (int _ID) {
         var data = GetData("RV3_TrialRaceTable",
            RV3_TrialRaceTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_TrialRaceTable;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable rows; InserStringTable also refills this table for the
      /// chosen language.
      /// </summary>
      public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTables () {
         var datas = GetDatas("RV3_TutorialScenarioTable",
            RV3_TutorialScenarioTable.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// One tutorial talk row for the _ScenarioID and _TalkID pair through the double-key query.
      /// </summary>
      public static RV3_TutorialScenarioTable GetRV3_TutorialScenarioTable (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable",
            RV3_TutorialScenarioTable.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable;
      }
      /// <summary>
      /// All talk rows of one tutorial scenario, read with the SelectSingleKey_1_of_2 query.
      /// </summary>
      public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTable_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable",
             RV3_TutorialScenarioTable.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Tutorial rows with one _TalkID across scenarios, read with the SelectSingleKey_2_of_2
      /// query.
      /// </summary>
      public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTable_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable",
             RV3_TutorialScenarioTable.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_CN getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_CN rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CNs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_CN",
            RV3_TutorialScenarioTable_CN.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_CN row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_CN GetRV3_TutorialScenarioTable_CN (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_CN",
            RV3_TutorialScenarioTable_CN.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_CN;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_CN rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CN_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_CN",
             RV3_TutorialScenarioTable_CN.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_CN rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CN_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_CN",
             RV3_TutorialScenarioTable_CN.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_CN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_DE getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_DE rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DEs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_DE",
            RV3_TutorialScenarioTable_DE.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_DE row for the key pair, or null.
      /// </summary>
      public static RV3_TutorialScenarioTable_DE GetRV3_TutorialScenarioTable_DE (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_DE",
            RV3_TutorialScenarioTable_DE.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_DE;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_DE rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DE_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_DE",
             RV3_TutorialScenarioTable_DE.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_DE rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DE_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_DE",
             RV3_TutorialScenarioTable_DE.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_DE[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_EN getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_EN rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_ENs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_EN",
            RV3_TutorialScenarioTable_EN.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_EN row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_EN GetRV3_TutorialScenarioTable_EN (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_EN",
            RV3_TutorialScenarioTable_EN.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_EN;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_EN rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_EN_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_EN",
             RV3_TutorialScenarioTable_EN.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_EN rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_EN_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_EN",
             RV3_TutorialScenarioTable_EN.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_EN[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_ES getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_ES rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ESs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_ES",
            RV3_TutorialScenarioTable_ES.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_ES row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_ES GetRV3_TutorialScenarioTable_ES (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_ES",
            RV3_TutorialScenarioTable_ES.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_ES;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_ES rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ES_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_ES",
             RV3_TutorialScenarioTable_ES.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_ES rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ES_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_ES",
             RV3_TutorialScenarioTable_ES.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_ES[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_FR getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_FR rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FRs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_FR",
            RV3_TutorialScenarioTable_FR.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_FR row for the key pair, or null.
      /// </summary>
      public static RV3_TutorialScenarioTable_FR GetRV3_TutorialScenarioTable_FR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_FR",
            RV3_TutorialScenarioTable_FR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_FR;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_FR rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_FR",
             RV3_TutorialScenarioTable_FR.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_FR rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_FR",
             RV3_TutorialScenarioTable_FR.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_FR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_IT getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_IT rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_ITs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_IT",
            RV3_TutorialScenarioTable_IT.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_IT row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_IT GetRV3_TutorialScenarioTable_IT (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_IT",
            RV3_TutorialScenarioTable_IT.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_IT;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_IT rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_IT_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_IT",
             RV3_TutorialScenarioTable_IT.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_IT rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_IT_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_IT",
             RV3_TutorialScenarioTable_IT.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_IT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_JP getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_JP rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JPs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_JP",
            RV3_TutorialScenarioTable_JP.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_JP row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_JP GetRV3_TutorialScenarioTable_JP (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_JP",
            RV3_TutorialScenarioTable_JP.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_JP;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_JP rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JP_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_JP",
             RV3_TutorialScenarioTable_JP.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_JP rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JP_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_JP",
             RV3_TutorialScenarioTable_JP.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_JP[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_KR getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_KR rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KRs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_KR",
            RV3_TutorialScenarioTable_KR.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_KR row for the key pair, or null.
      /// </summary>
      public static RV3_TutorialScenarioTable_KR GetRV3_TutorialScenarioTable_KR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_KR",
            RV3_TutorialScenarioTable_KR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_KR;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_KR rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_KR",
             RV3_TutorialScenarioTable_KR.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_KR rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_KR",
             RV3_TutorialScenarioTable_KR.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_KR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_PT getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_PT rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PTs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_PT",
            RV3_TutorialScenarioTable_PT.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_PT row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_PT GetRV3_TutorialScenarioTable_PT (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_PT",
            RV3_TutorialScenarioTable_PT.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_PT;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_PT rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PT_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_PT",
             RV3_TutorialScenarioTable_PT.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_PT rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PT_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_PT",
             RV3_TutorialScenarioTable_PT.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_PT[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_RU getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_RU rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RUs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_RU",
            RV3_TutorialScenarioTable_RU.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_RU row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_RU GetRV3_TutorialScenarioTable_RU (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_RU",
            RV3_TutorialScenarioTable_RU.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_RU;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_RU rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RU_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_RU",
             RV3_TutorialScenarioTable_RU.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_RU rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RU_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_RU",
             RV3_TutorialScenarioTable_RU.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_RU[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_TR getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_TR rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TRs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_TR",
            RV3_TutorialScenarioTable_TR.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TR row for the key pair, or null.
      /// </summary>
      public static RV3_TutorialScenarioTable_TR GetRV3_TutorialScenarioTable_TR (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_TR",
            RV3_TutorialScenarioTable_TR.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_TR;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TR rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TR_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_TR",
             RV3_TutorialScenarioTable_TR.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TR rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TR_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_TR",
             RV3_TutorialScenarioTable_TR.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_TR[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_TutorialScenarioTable_TW getter ---
      /// <summary>
      /// All RV3_TutorialScenarioTable_TW rows.
      /// </summary>
      public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TWs () {
         var datas = GetDatas("RV3_TutorialScenarioTable_TW",
            RV3_TutorialScenarioTable_TW.GetInstance);
         var newDatas = new RV3_TutorialScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TW row for the key pair.
      /// </summary>
      public static RV3_TutorialScenarioTable_TW GetRV3_TutorialScenarioTable_TW (int _ScenarioID, int _TalkID) {
         var data = GetData("RV3_TutorialScenarioTable_TW",
            RV3_TutorialScenarioTable_TW.GetInstance, _ScenarioID, _TalkID);
         return (data == null) ? null : data as RV3_TutorialScenarioTable_TW;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TW rows for _ScenarioID.
      /// </summary>
      public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TW_ScenarioID (int _ScenarioID) {
         var datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_TW",
             RV3_TutorialScenarioTable_TW.GetInstance, _ScenarioID);
         var newDatas = new RV3_TutorialScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_TutorialScenarioTable_TW rows for _TalkID.
      /// </summary>
      public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TW_TalkID (int _TalkID) {
         var datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_TW",
             RV3_TutorialScenarioTable_TW.GetInstance, _TalkID);
         var newDatas = new RV3_TutorialScenarioTable_TW[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
       #endregion
      #region --- RV3_UserLevelUpTable getter ---
      /// <summary>
      /// All RV3_UserLevelUpTable rows.
      /// </summary>
      public static RV3_UserLevelUpTable[] GetRV3_UserLevelUpTables () {
         var datas = GetDatas("RV3_UserLevelUpTable",
            RV3_UserLevelUpTable.GetInstance);
         var newDatas = new RV3_UserLevelUpTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_UserLevelUpTable row for _ID.
      /// </summary>
      public static RV3_UserLevelUpTable GetRV3_UserLevelUpTable (int _ID) {
         var data = GetData("RV3_UserLevelUpTable",
            RV3_UserLevelUpTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_UserLevelUpTable;
      }
       #endregion
      #region --- RV3_VIPTable getter ---
      /// <summary>
      /// All RV3_VIPTable rows.
      /// </summary>
      public static RV3_VIPTable[] GetRV3_VIPTables () {
         var datas = GetDatas("RV3_VIPTable",
            RV3_VIPTable.GetInstance);
         var newDatas = new RV3_VIPTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// Keyed by _VIPLevel, the single key of the RV3_VIPTable query; null when that level has no
      /// row.
      /// </summary>
      public static RV3_VIPTable GetRV3_VIPTable (int _VIPLevel) {
         var data = GetData("RV3_VIPTable",
            RV3_VIPTable.GetInstance, _VIPLevel);
         return (data == null) ? null : data as RV3_VIPTable;
      }
       #endregion
      #region --- RV3_WGPRewardTable getter ---
      /// <summary>
      /// All RV3_WGPRewardTable rows.
      /// </summary>
      public static RV3_WGPRewardTable[] GetRV3_WGPRewardTables () {
         var datas = GetDatas("RV3_WGPRewardTable",
            RV3_WGPRewardTable.GetInstance);
         var newDatas = new RV3_WGPRewardTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_WGPRewardTable row for _ID.
      /// </summary>
      public static RV3_WGPRewardTable GetRV3_WGPRewardTable (int _ID) {
         var data = GetData("RV3_WGPRewardTable",
            RV3_WGPRewardTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_WGPRewardTable;
      }
       #endregion
      #region --- RV3_WGPTable getter ---
      /// <summary>
      /// All RV3_WGPTable rows.
      /// </summary>
      public static RV3_WGPTable[] GetRV3_WGPTables () {
         var datas = GetDatas("RV3_WGPTable",
            RV3_WGPTable.GetInstance);
         var newDatas = new RV3_WGPTable[datas.Length];
         System.Array.Copy(datas, newDatas, datas.Length);
         return newDatas;
      }
      /// <summary>
      /// RV3_WGPTable row for _ID, or null.
      /// </summary>
      public static RV3_WGPTable GetRV3_WGPTable (int _ID) {
         var data = GetData("RV3_WGPTable",
            RV3_WGPTable.GetInstance, _ID);
         return (data == null) ? null : data as RV3_WGPTable;
      }
       #endregion
      #region --- Property ---
      /// <summary>
      /// Null until some DataManager component has run Awake; it then holds the most recently
      /// awoken one.
      /// </summary>
      public static DataManager Instance {
         get {
            return instance_;
         }
      }

      /// <summary>
      /// Read-only view of isUpdateDB_, true only during ForEditorCreateUpdateDB.
      /// </summary>
      public static bool IsUpdateDB {
         get {
            return isUpdateDB_;
         }
      }
      #endregion

      /// <summary>
      /// Publishes this component so the static code can start coroutines on it.
      /// </summary>
      private void Awake () {
         instance_ = this;
      }

      #region --- Ready to Query, Create, Drop Table ---
      /// <summary>
      /// Rebuilds the whole database from Resources: it raises the update flag, deletes the file at
      /// WriteDbFilePath, creates every table, inserts every data file, then lowers the flag. If
      /// either step throws, the flag stays set.
      /// </summary>
      public static void ForEditorCreateUpdateDB () {
         isUpdateDB_ = true;
         string dbPath = Common.WriteDbFilePath;
         // Deleting an existing file first means tables are created in an empty file rather than
         // on top of old rows.
         if (File.Exists(dbPath)) {
            File.Delete(dbPath);
         }
         // Tables must exist before ForEditorInsertAllDatas runs its inserts, so this order cannot
         // be swapped.
         ForEditorCreateAllTables();
         ForEditorInsertAllDatas();
         isUpdateDB_ = false;
      }

      /// <summary>
      /// Returns the text of a TextAsset at _filePath, cached in m_QueryDic after the first load. A
      /// missing asset logs an error and returns null without caching, so every later call tries
      /// again.
      /// </summary>
      static string LoadText (string _filePath) {
         if (false == m_QueryDic.ContainsKey(_filePath)) {
            object obj = Resources.Load(_filePath, typeof(TextAsset));
            if (null == obj) {
               Debug.LogError("Not found textAsset. path : " + _filePath);
               return null;
            }
            TextAsset ta = obj as TextAsset;
            m_QueryDic.Add(_filePath, ta.text);
            // The text string is already held in the dictionary, so the asset itself can be
            // unloaded.
            Resources.UnloadAsset(obj as Object);
         }
         return m_QueryDic[_filePath];
      }

      /// <summary>
      /// Loads every TextAsset under _directoryPath and returns the texts of those whose names do
      /// not mark them as string, enum or scenario tables; those come from bundles instead. It
      /// returns null when the directory yields nothing, and otherwise returns the shared
      /// m_TextFileList.
      /// </summary>
      static List<string> LoadAllTextFiles (string _directoryPath) {
         Object[] obj = Resources.LoadAll(_directoryPath, typeof(TextAsset));
         if (obj == null || obj.Length.Equals(0)) {
            Debug.LogWarning("DataManager: No Text Files. path : " + _directoryPath);
            return null;
         }
         m_TextFileList.Clear();
         // Every loaded asset is unloaded, whether its text was kept or skipped.
         for (int i = 0; i < obj.Length; ++i) {
            // ScenarioTable나 StringTable은 예외처리한다. BundleMgr로 따로 Load
            if(!obj[i].name.Contains("StringTable") && !obj[i].name.Contains("StringEnumTable") && !obj[i].name.Contains("ScenarioTable") && !obj[i].name.Contains("TutorialScenarioTable")) {
               m_TextFileList.Add(((TextAsset)obj[i]).text);
            }
            Resources.UnloadAsset(obj[i]);
         }
         return m_TextFileList;
      }

      /// <summary>
      /// Loads one TextAsset and returns its text. When the asset is missing or not a TextAsset it
      /// logs a warning and returns an empty string, which callers still pass to Execute.
      /// </summary>
      static string LoadTextFile (string _directoryPath) {
         string strs = string.Empty;

         object obj = Resources.Load(_directoryPath, typeof(TextAsset));
         TextAsset ta = obj as TextAsset;
         if (null == ta) {
            Debug.LogWarning("DataManager: No Text Files. path : " + _directoryPath);
            return strs;
         }
         strs = ta.text;
         Resources.UnloadAsset(obj as Object);
         return strs;
      }

      /// <summary>
      /// Runs each create-table query text from the create directory. Returning null from
      /// LoadAllTextFiles, when no files are found, would make list.Count throw here.
      /// </summary>
      public static void ForEditorCreateAllTables () {
         ASqliteQueryExecuter sqliteQeuryExcuter = new SQECreateTable();
         var list = DataManager.LoadAllTextFiles(Common.CreateTableQueryResourcesDirectoryPath);
         for (int i = 0; i < list.Count; ++i) {
            sqliteQeuryExcuter.Execute(list[i]);
         }
      }

      /// <summary>
      /// Same shape as ForEditorCreateAllTables, but with drop queries and SQEDropTable; tables
      /// skipped by the name filter are not dropped.
      /// </summary>
      public static void ForEditorDropAllTables () {
         ASqliteQueryExecuter sqliteQeuryExcuter = new SQEDropTable();
         var list = DataManager.LoadAllTextFiles(Common.DropTableQueryResourcesDirectoryPath);
         for (int i = 0; i < list.Count; ++i) {
            sqliteQeuryExcuter.Execute(list[i]);
         }
      }
      #endregion

      /// <summary>
      /// Fills every table except the string, enum and scenario ones. For each insert query asset
      /// it loads the data asset with the same name from DataResourcesDirectoryPath and runs the
      /// query over that data. It logs the elapsed time and the number of query assets.
      /// </summary>
      public static void ForEditorInsertAllDatas () {
         float time = Time.realtimeSinceStartup;

         SQEInsert sqliteQeuryExcuter = new SQEInsert();
        // LoadAll without a type filter returns every object in the folder; each one is then cast
        // to TextAsset, which throws if the folder holds another kind of asset.
        Object[] objs = Resources.LoadAll(Common.InsertQueryResourcesDirectoryPath);
         if (objs == null || objs.Length.Equals(0)) {
            Debug.LogWarning("DataManager: No Text Files. path : " + Common.InsertQueryResourcesDirectoryPath);
            return;
         }
         TextAsset dataTa = null;
         for (int i = 0; i < objs.Length; i++) {
            TextAsset ta = (TextAsset)objs[i];
            
            // The underscore in "_ScenarioTable" and "_TutorialScenarioTable" still matches
            // RV3_ScenarioTable and RV3_TutorialScenarioTable. These, and any name containing
            // StringTable or StringEnumTable, are filled only by InserStringTable.
            if (!ta.name.Contains("StringTable") && !ta.name.Contains("StringEnumTable") && !ta.name.Contains("_ScenarioTable") && !ta.name.Contains("_TutorialScenarioTable")) {
               // The data file has the same name as the query file but lives in the data
               // directory. A missing data file skips the table silently, and the query asset is
               // still unloaded below.
               var loaded = Resources.Load(Values.MakeString(new string[] { Common.DataResourcesDirectoryPath, ta.name }));
               if (loaded == null)
                  continue;
               dataTa = loaded as TextAsset;
               // The insert query text is the first argument and the raw data text is the second.
               sqliteQeuryExcuter.Execute(ta.text, dataTa.text);

               Resources.UnloadAsset(loaded);
            }

            Resources.UnloadAsset(objs[i]);
         }
         
         // Elapsed seconds are formatted with two decimals; the count is of all query assets,
         // including skipped ones.
         Debug.Log("InsertAllDatas Insert Time :: " + (Time.realtimeSinceStartup - time).ToString("0.00") + " :: " + objs.Length);
      }

      /// <summary>
      /// Loads string tables for _language, falling back to English when the language table has no
      /// row for that SystemLanguage's int value. The language actually used, English after a
      /// fallback, is saved in PlayerPrefs only after the tables are refilled.
      /// </summary>
      public static void SetMyLanguage (SystemLanguage _language) {
         var langTable = GetRV3_LanguageTable((int)_language);
         if (langTable == null) {
            _language = SystemLanguage.English;
            langTable = GetRV3_LanguageTable((int)_language);
         }
         // Alpha2 of the language row is what selects which bundle assets InserStringTable reads.
         InserStringTable(langTable.Alpha2);
         UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, (int)_language);
      }

      /// <summary>
      /// Coroutine form of SetMyLanguage. It runs InserStringTable_Async as a coroutine on
      /// GameManager.Instance and waits for it to finish before saving the preference, so
      /// GameManager.Instance must exist.
      /// </summary>
      public static IEnumerator SetMyLanguage_Async(SystemLanguage _language) {
         var langTable = GetRV3_LanguageTable((int)_language);
         if (langTable == null) {
            _language = SystemLanguage.English;
            langTable = GetRV3_LanguageTable((int)_language);
         }
         yield return GameManager.Instance.StartCoroutine (InserStringTable_Async(langTable.Alpha2));
         UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, (int)_language);
      }

      /// <summary>
      /// Bundle 에서 Text 에셋을 로드하여 String테이블에 insert
      /// </summary>
      /// <param name="_lang">Language.</param>
      public static IEnumerator InserStringTable_Async(eLanguageType _lang) {
         // Rebuilds the four string and scenario tables for _lang. It drops and recreates them
         // synchronously, then loads each table's data from the String bundle through four
         // concurrent coroutines, and finishes once all four inserts report completion. Whatever
         // rows the previous language left in these tables are discarded first.
         float time = Time.realtimeSinceStartup;

         string strs = string.Empty;

         //Drop table  
         ASqliteQueryExecuter sqliteQeuryExcuter = new SQEDropTable();
         // Drop queries come from Resources by table name. A missing one yields an empty string,
         // which is still executed.
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_StringTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         sqliteQeuryExcuter = null;

         //Create table
         sqliteQeuryExcuter = new SQECreateTable();
         // Recreating right after the drop leaves four empty tables, ready for the inserts below.
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         sqliteQeuryExcuter = null;

         //Load text
         SQEInsert insertSqliteQeuryExcuter = new SQEInsert();
         // Must be reset before the loads start, because their callbacks increment it and the wait
         // loop below compares it with 4.
         LoadedCount = 0;
         // Each load runs as its own coroutine on GameManager.Instance. The bundle asset name is
         // the table name, an underscore, and the member name of _lang from ToString, while the
         // matching insert query still comes from Resources. In the callback _go is cast with as,
         // so a non-TextAsset result would make ta.text throw.
         GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString(new string[] { "RV3_StringTable_", _lang.ToString() }), (Object _go) => {
            var dataStrs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_StringTable" }));
            TextAsset ta = _go as TextAsset;
            string TempStrs = ta.text;
            // The insert runs as a further coroutine on the DataManager instance, so instance_
            // must be set by then. The completion callback is what advances LoadedCount.
            instance_.StartCoroutine(insertSqliteQeuryExcuter.Execute_Async(dataStrs, TempStrs, () => {
               // Each of the four completions unloads the String bundle, passing false, before
               // counting itself as finished.
               BundleMgr.UnloadAssetBundle(ResourcePath.String, false);
               LoadedCount++;
            }));
         }, typeof(TextAsset)));

         GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString(new string[] { "RV3_StringEnumTable_", _lang.ToString() }), (Object _go) => {
            var dataStrs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
            TextAsset ta = _go as TextAsset;
            string TempStrs = ta.text;
            instance_.StartCoroutine(insertSqliteQeuryExcuter.Execute_Async(dataStrs, TempStrs, () => {
               BundleMgr.UnloadAssetBundle(ResourcePath.String, false);
               LoadedCount++;
            }));
         }, typeof(TextAsset)));

         GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString(new string[] { "RV3_ScenarioTable_", _lang.ToString() }), (Object _go) => {
            var dataStrs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
            TextAsset ta = _go as TextAsset;
            string TempStrs = ta.text;
            instance_.StartCoroutine(insertSqliteQeuryExcuter.Execute_Async(dataStrs, TempStrs, () => {
               BundleMgr.UnloadAssetBundle(ResourcePath.String, false);
               LoadedCount++;
            }));
         }, typeof(TextAsset)));

         GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString(new string[] { "RV3_TutorialScenarioTable_", _lang.ToString() }), (Object _go) => {
            var dataStrs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
            TextAsset ta = _go as TextAsset;
            string TempStrs = ta.text;
            instance_.StartCoroutine(insertSqliteQeuryExcuter.Execute_Async(dataStrs, TempStrs, () => {
               BundleMgr.UnloadAssetBundle(ResourcePath.String, false);
               LoadedCount++;
            }));
         }, typeof(TextAsset)));

         // Polls once per frame until all four completion callbacks have run. If any load never
         // calls back, this coroutine never finishes.
         while(LoadedCount < 4) {
            yield return new WaitForEndOfFrame();
         }

         Debug.Log("InserStringTable :: " + (Time.realtimeSinceStartup - time).ToString("0.00"));
      }

      /// <summary>
      /// Bundle 에서 Text 에셋을 로드하여 String테이블에 insert
      /// </summary>
      /// <param name="_lang">Language.</param>
      public static void InserStringTable (eLanguageType _lang) {
         // Synchronous form of InserStringTable_Async. The drop and create steps are the same, but
         // the four bundle assets are loaded and inserted one after another on the calling thread,
         // and the bundle is not unloaded afterwards.
         float time = Time.realtimeSinceStartup;

         string strs = string.Empty;

         //Drop table  
         ASqliteQueryExecuter sqliteQeuryExcuter = new SQEDropTable();
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_StringTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.DropTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         sqliteQeuryExcuter = null;

         //Create table
         sqliteQeuryExcuter = new SQECreateTable();
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         strs = LoadTextFile(Values.MakeString(new string[] { Common.CreateTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
         sqliteQeuryExcuter.Execute(strs);
         sqliteQeuryExcuter = null;

         //Load text
         SQEInsert insertSqliteQeuryExcuter = new SQEInsert();
         // Insert query from Resources paired with the language-specific data asset from the
         // String bundle. The same query and asset naming is used in the asynchronous version.
         strs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_StringTable" }));
         // The as cast yields null when the bundle returns nothing or something other than a
         // TextAsset, and ta.text would then throw.
         TextAsset ta = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString(new string[] { "RV3_StringTable_", _lang.ToString() }), typeof(TextAsset)) as TextAsset;
         string TempStrs = ta.text;
         insertSqliteQeuryExcuter.Execute(strs, TempStrs);

         strs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_StringEnumTable" }));
         ta = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString(new string[] { "RV3_StringEnumTable_", _lang.ToString() }), typeof(TextAsset)) as TextAsset;
         TempStrs = ta.text;
         insertSqliteQeuryExcuter.Execute(strs, TempStrs);

         strs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_ScenarioTable" }));
         ta = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString(new string[] { "RV3_ScenarioTable_", _lang.ToString() }), typeof(TextAsset)) as TextAsset;
         TempStrs = ta.text;
         insertSqliteQeuryExcuter.Execute(strs, TempStrs);

         strs = LoadTextFile(Values.MakeString(new string[] { Common.InsertQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable" }));
         ta = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString(new string[] { "RV3_TutorialScenarioTable_", _lang.ToString() }), typeof(TextAsset)) as TextAsset;
         TempStrs = ta.text;
         insertSqliteQeuryExcuter.Execute(strs, TempStrs);

         Debug.Log("InserStringTable :: " + (Time.realtimeSinceStartup - time).ToString("0.00"));
      }

      #region --- Get Datas from DB Methods ---
      /// <summary>
      /// Gets the datas.
      /// </summary>
      /// <returns>The datas.</returns>
      /// <param name="_dataName">Data name.</param>
      /// <param name="_getDataInstanceDelegate">Get data instance delegate.</param>
      public static AData[] GetDatas (string _dataName, SQESelect.GetDataInstanceDelegate _getDataInstanceDelegate) {
         // SQESelect is created on the first call and reused for every later select-all.
         if (null == selectSqliteQeuryExcuter_) {
            selectSqliteQeuryExcuter_ = new SQESelect();
         }
         // The query lives at the select directory plus the table name, and LoadText caches it. A
         // missing query asset gives null, which is still handed to Execute.
         string query = LoadText(Values.MakeString(new string[] { Common.SelectQueryResourcesDirectoryPath, _dataName }));
         AData[] ret = selectSqliteQeuryExcuter_.Execute(query, _getDataInstanceDelegate);
         return ret;
      }

      /// <summary>
      /// Gets the data.
      /// </summary>
      /// <returns>The data.</returns>
      /// <param name="_dataName">Data name.</param>
      /// <param name="_getDataInstanceDelegate">Get data instance delegate.</param>
      /// <param name="_key1">Key1.</param>
      public static AData GetData (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         // Chosen by overload resolution when a getter passes exactly one key, which makes
         // GetInstance convert to SQESelectSingleKey.GetDataInstanceDelegate. The ASingleKeyData
         // result is returned as AData.
         return GetSingleKeyData(Common.SelectSingleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      /// <summary>
      /// The _X_of_Y helpers differ only in the query directory, which picks the query text
      /// filtering on that key of a Y-part key. All of them return every matching row through
      /// ExecuteForMulti.
      /// </summary>
      public static AData[] GetSingleKeyData_1_of_2 (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         return GetSingleKeyDataForMulti(Common.SelectSingleKey_1_of_2_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      public static AData[] GetSingleKeyData_2_of_2 (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         return GetSingleKeyDataForMulti(Common.SelectSingleKey_2_of_2_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      /// <summary>
      /// Same as the two-part helpers, but for three-part tables; this one uses the
      /// SelectSingleKey_1_of_3 directory.
      /// </summary>
      public static AData[] GetSingleKeyData_1_of_3 (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         return GetSingleKeyDataForMulti(Common.SelectSingleKey_1_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      public static AData[] GetSingleKeyData_2_of_3 (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         return GetSingleKeyDataForMulti(Common.SelectSingleKey_2_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      public static AData[] GetSingleKeyData_3_of_3 (string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1) {
         return GetSingleKeyDataForMulti(Common.SelectSingleKey_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
      }

      /// <summary>
      /// Two of three keys fixed, with the third left free. The directory name gives which two,
      /// here the first and the second.
      /// </summary>
      public static AData[] GetDoubleKeyData_1_2_of_3 (string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_1_2_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
      }
      public static AData[] GetDoubleKeyData_1_3_of_3 (string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_1_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
      }
      public static AData[] GetDoubleKeyData_2_3_of_3 (string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_2_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
      }

      /// <summary>
      /// Chosen when two keys are passed. It returns at most one row, through the SelectDoubleKey
      /// query and the shared double-key executor.
      /// </summary>
      public static AData GetData (string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         return GetDoubleKeyData(Common.SelectDoubleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
      }

      /// <summary>
      /// Chosen when three keys are passed; the SelectTripleKey query gets them in the order given.
      /// </summary>
      public static AData GetData (string _dataName, SQESelectTripleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2, object _key3) {
         return GetTripleKeyData(Common.SelectTripleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2, _key3);
      }


      /// <summary>
      /// Shared core of the single-row, single-key lookups. It builds the resource path from the
      /// query directory and the table name, loads the cached query text, and asks the executor for
      /// one row matching _key.
      /// </summary>
      public static ASingleKeyData GetSingleKeyData (string _queryResourcesDirectoryPath, string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key) {
         if (null == sqliteQeuryExcuter_SingleKey_) {
            sqliteQeuryExcuter_SingleKey_ = new SQESelectSingleKey();
         }
         string query = LoadText(Values.MakeString(new string[] { _queryResourcesDirectoryPath, _dataName }));
         ASingleKeyData ret = sqliteQeuryExcuter_SingleKey_.Execute(query, _getDataInstanceDelegate, _key);
         return ret;
      }

      /// <summary>
      /// Like GetSingleKeyData, but uses the executor's ExecuteForMulti and returns every matching
      /// row. It shares the same executor instance.
      /// </summary>
      public static AData[] GetSingleKeyDataForMulti (string _queryResourcesDirectoryPath, string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key) {
         if (null == sqliteQeuryExcuter_SingleKey_) {
            sqliteQeuryExcuter_SingleKey_ = new SQESelectSingleKey();
         }
         string query = LoadText(Values.MakeString(new string[] { _queryResourcesDirectoryPath, _dataName }));
         AData[] ret = sqliteQeuryExcuter_SingleKey_.ExecuteForMulti(query, _getDataInstanceDelegate, _key);
         return ret;
      }

      /// <summary>
      /// Single-row lookup on two keys; the double-key executor is created on first use, here or in
      /// GetDoubleKeyDataForMulti.
      /// </summary>
      public static ADoubleKeyData GetDoubleKeyData (string _queryResourcesDirectoryPath, string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         if (null == sqliteQeuryExcuter_DoubleKey_) {
            sqliteQeuryExcuter_DoubleKey_ = new SQESelectDoubleKey();
         }
         string query = LoadText(Values.MakeString(new string[] { _queryResourcesDirectoryPath, _dataName }));
         ADoubleKeyData ret = sqliteQeuryExcuter_DoubleKey_.Execute(query, _getDataInstanceDelegate, _key1, _key2);
         return ret;
      }

      /// <summary>
      /// Multi-row lookup on two keys through ExecuteForMulti, sharing the double-key executor.
      /// </summary>
      public static AData[] GetDoubleKeyDataForMulti (string _queryResourcesDirectoryPath, string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2) {
         if (null == sqliteQeuryExcuter_DoubleKey_) {
            sqliteQeuryExcuter_DoubleKey_ = new SQESelectDoubleKey();
         }
         string query = LoadText(Values.MakeString(new string[] { _queryResourcesDirectoryPath, _dataName }));
         AData[] ret = sqliteQeuryExcuter_DoubleKey_.ExecuteForMulti(query, _getDataInstanceDelegate, _key1, _key2);
         return ret;
      }

      /// <summary>
      /// Single-row lookup on three keys. Its executor is used by no other helper.
      /// </summary>
      public static ATripleKeyData GetTripleKeyData (string _queryResourcesDirectoryPath, string _dataName, SQESelectTripleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2, object _key3) {
         if (null == sqliteQeuryExcuter_TripleKey_) {
            sqliteQeuryExcuter_TripleKey_ = new SQESelectTripleKey();
         }
         string query = LoadText(Values.MakeString(new string[] { _queryResourcesDirectoryPath, _dataName }));
         ATripleKeyData ret = sqliteQeuryExcuter_TripleKey_.Execute(query, _getDataInstanceDelegate, _key1, _key2, _key3);
         return ret;
      }
      #endregion

      #region --- DB Connect ---
      /// <summary>
      /// Opens Common.DbFilePath on first call and returns the same connection afterwards. On
      /// failure it logs, closes and clears db_, so it returns null and the next call tries again.
      /// </summary>
      public static SQLiteDB OpenDB () {
         if (db_ == null) {
            db_ = new SQLiteDB();
            try {
               db_.Open(Common.DbFilePath);   
               Debug.Log ("OPenDB :: " + Common.DbFilePath);
            } catch (System.Exception e) {
               Debug.LogError(e);
               Debug.Log("OPenDB");
               // Closing before dropping the reference releases whatever the failed Open left
               // behind.
               db_.Close();
               db_ = null;
            }
         }
         return db_;
      }

      /// <summary>
      /// Second, separately held connection, opened on the same Common.DbFilePath; it has the same
      /// lazy open and the same null-on-failure rule as OpenDB.
      /// </summary>
      public static SQLiteDB OpenUpdateDB () {
         if (updateDB_ == null) {
            updateDB_ = new SQLiteDB();
            try {
               updateDB_.Open(Common.DbFilePath);
            } catch (System.Exception e) {
               Debug.LogError(e);
               Debug.Log("OpenUpdateDB");
               updateDB_.Close();
               updateDB_ = null;
            }
         }
         return updateDB_;
      }


      /// <summary>
      /// Closes both connections and clears the fields, so the next OpenDB or OpenUpdateDB opens a
      /// new connection.
      /// </summary>
      public static void CloseDB () {
         if (db_ != null) {
            db_.Close();
            db_ = null;
         }
         if (updateDB_ != null) {
            updateDB_.Close();
            updateDB_ = null;
         }
      }

      /// <summary>
      /// Closes the shared connections when the component is destroyed. Because they are static,
      /// this affects every caller, not just this instance.
      /// </summary>
      private void OnDestroy () {
         CloseDB();
      }

      public static void CopyDBFile () {
      }

      /// <summary>
      /// Update_LimitSizeForMemoryNative시에 사용
      /// </summary>
      /// <returns>The update DBF stream.</returns>
      static byte[] GetUpdateDBStream () {
         // Reads the whole file at UpdateDBFilePath into memory. FileShare.Read lets other readers
         // open it at the same time.
         FileStream fileStream = File.Open(Common.UpdateDBFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
         BinaryReader bReader = new BinaryReader(fileStream);
         // The length is cast to int, so the read covers at most int.MaxValue bytes.
         byte[] bytes = bReader.ReadBytes((int)fileStream.Length);
         fileStream.Close();
         fileStream = null;
         bReader.Close();
         bReader = null;
         return bytes;
      }

      /// <summary>
      /// LimitSizeForMemoryNative시에 사용
      /// </summary>
      /// <param name="_bytes">Bytes.</param>
      static void WriteDB (byte[] _bytes) {
         // FileMode.Create makes a new file or truncates an existing one at WriteDbFilePath.
         FileStream fileStream = File.Open(Common.WriteDbFilePath, FileMode.Create, FileAccess.Write, FileShare.Write);
         BinaryWriter bWriter = new BinaryWriter(fileStream);
         fileStream.Position = 0;
         // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix, so the file is
         // exactly _bytes.
         bWriter.Write(_bytes);
         bWriter.Close();
         bWriter = null;
         fileStream.Close();
         fileStream = null;
      }
      #endregion
   }
}
