// Stand-in for the game's patch server: the files PatchManager downloads under Android/ (path_version.dat, the zip lists, version.dat, SqliteData.db built by the game's DataManager, string.dat, the manifest).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using MyData;
using MyData.Data;

namespace Revolt3.Server
{
    public static class PatchFiles
    {
        // The client's own version (Constants.LocalHighVersion.LocalLowVersion): no market update, no server check.
        static readonly string AppVersion = Constants.LocalHighVersion + "." + Constants.LocalLowVersion;
        // PatchManager's folders: Zip1|Zip2 for a new install (ZipList.dat and its zips), 1|2 for an installed one (version.dat).
        static readonly string[] InstallFolders = { "Zip1", "Zip2" };
        static readonly string[] UpdateFolders = { "1", "2" };
        const string Platform = "Android";
        const string ZipName = "Data.zip";
        static readonly string[] StringTables = { "RV3_StringTable", "RV3_StringEnumTable", "RV3_ScenarioTable", "RV3_TutorialScenarioTable" };

        static Dictionary<string, byte[]> s_Files = new Dictionary<string, byte[]>();

        /// <summary>Builds the patch files from the game's Resources folder into workDir; afterwards DataManager's getters read the built tables.</summary>
        public static void Prepare(string resourcesPath, string workDir)
        {
            UnityEngine.Player.ResourcesPath = resourcesPath;
            Directory.CreateDirectory(workDir);

            // The game's editor path builds the tables into the DB that Common.DbFilePath names (the string tables are left to the client).
            string dbPath = Path.Combine(workDir, "SqliteData.db");
            DataManager.CloseDB();
            File.Delete(dbPath);
            Common.DbFilePath = dbPath;
            DataManager.ForEditorCreateAllTables();
            DataManager.ForEditorInsertAllDatas();
            DataManager.CloseDB();

            var content = new Dictionary<string, byte[]>();
            content["SqliteData.db"] = File.ReadAllBytes(dbPath);
            content["string.dat"] = Zip(StringBundle());
            content[Platform] = Encoding.UTF8.GetBytes(Constants.ResourcePath.String + "\n");

            // version.dat lists the installed files with their hash and size; a new install gets it inside the zip.
            var version = new StringBuilder();
            foreach (var file in content)
            {
                version.Append(file.Key).Append(',').Append(Hash(file.Value)).Append(',').Append(file.Value.Length).Append('\n');
            }
            byte[] versionDat = Encoding.UTF8.GetBytes(version.ToString());
            byte[] zip = Zip(new Dictionary<string, byte[]> { { "version.dat", versionDat } });
            byte[] zipList = Encoding.UTF8.GetBytes(ZipName + "," + Hash(zip) + "," + zip.Length + "\n");

            var files = new Dictionary<string, byte[]>();
            files[Platform + "/path_version.dat"] = Encoding.UTF8.GetBytes("version : " + AppVersion + "\nCheckServer : 0\n");
            foreach (string folder in InstallFolders)
            {
                Add(files, folder, content);
                files[Platform + "/" + folder + "/ZipList.dat"] = zipList;
                files[Platform + "/" + folder + "/" + ZipName] = zip;
            }
            foreach (string folder in UpdateFolders)
            {
                Add(files, folder, content);
                files[Platform + "/" + folder + "/version.dat"] = versionDat;
            }
            File.WriteAllBytes(Path.Combine(workDir, "path_version.dat"), files[Platform + "/path_version.dat"]);
            s_Files = files;
        }

        /// <summary>The file at path (after "/patch/", e.g. "Android/path_version.dat"), or null.</summary>
        public static byte[] Get(string path)
        {
            byte[] bytes;
            return s_Files.TryGetValue((path ?? "").Replace('\\', '/').TrimStart('/'), out bytes) ? bytes : null;
        }

        static void Add(Dictionary<string, byte[]> _files, string _folder, Dictionary<string, byte[]> _content)
        {
            foreach (var file in _content)
            {
                _files[Platform + "/" + _folder + "/" + file.Key] = file.Value;
            }
        }

        // The String bundle: the string texts BundleMgr reads (RV3_<table>_<language> under ResourcePath.String).
        static Dictionary<string, byte[]> StringBundle()
        {
            var files = new Dictionary<string, byte[]>();
            foreach (eLanguageType lang in Enum.GetValues(typeof(eLanguageType)))
            {
                foreach (string table in StringTables)
                {
                    string name = table + "_" + lang;
                    var text = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.String, name, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
                    if (text != null)
                    {
                        files[name + ".txt"] = text.bytes;
                    }
                }
            }
            return files;
        }

        static byte[] Zip(Dictionary<string, byte[]> _files)
        {
            using (var stream = new MemoryStream())
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    foreach (var file in _files)
                    {
                        var entry = archive.CreateEntry(file.Key);
                        entry.LastWriteTime = new DateTimeOffset(2017, 1, 1, 0, 0, 0, TimeSpan.Zero);
                        using (var s = entry.Open())
                        {
                            s.Write(file.Value, 0, file.Value.Length);
                        }
                    }
                }
                return stream.ToArray();
            }
        }

        static string Hash(byte[] _bytes)
        {
            return Convert.ToHexString(MD5.HashData(_bytes)).ToLowerInvariant();
        }
    }
}
