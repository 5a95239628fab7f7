/*
 * Joins path pieces with forward slashes and maps Unity runtime platforms to asset-bundle folder
 * names. It also holds the line prefixes and base patch address that the patch code reads when it
 * parses the server's version list.
 */
using UnityEngine;

namespace AssetBundles
{
    public class Utility
    {
        public const string AssetBundlesOutputPath = "AssetBundles";

        /// <summary>
        /// Each prefix is matched at the start of a line in the server's path_version.dat, and the
        /// text after it is taken as that setting's value.
        /// </summary>
        public static string PathType = "Path : ";
        public static string VersionType = "version : ";
        public static string CheckServerType = "CheckServer : ";
        public static string APKDownloadUrl = "APKDownloadUrl :";
        public static string GMName = "GM :";
        public static string EventFlag = "EventFlag : ";
        public static string PatchUrl = "http://patch-cdn.example//revolt3//";

        public static string GetPlatformName()
        {
            return GetPlatformForAssetBundles(Application.platform);
        }


        /// <summary>
        /// An empty first part yields the second part unchanged. A trailing '/' means no separator
        /// is inserted, so "a/" and "/b" give "a//b" with no collapsing.
        /// </summary>
        public static string Combine(string v_str1, string v_str2)
        {
            if (v_str1.Length == 0)
            {
                v_str1 = v_str2;
            }
            else if (v_str1[v_str1.Length - 1] == '/')
            {
                v_str1 = Values.MakeString(v_str1, v_str2);
            }
            else
            {
                v_str1 = Values.MakeString(v_str1, "/", v_str2);
            }

            // Runs on the joined result, so Combine("a\\b", "c") returns "a/b/c".
            v_str1 = v_str1.Replace("\\", "/");

            return v_str1;
        }

        /// <summary>
        /// Folds left from an empty string, so the first piece is kept as given and an empty array
        /// returns an empty string.
        /// </summary>
        public static string Combine(params string[] _stringArray)
        {
            string result = string.Empty;
            for (int ar = 0; ar < _stringArray.Length; ar++)
            {
                result = Combine(result, _stringArray[ar]);
            }

            return result;
        }

        public static string GetPlatformForAssetBundles(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.WebGLPlayer:
                    return "WebGL";
                case RuntimePlatform.OSXWebPlayer:
                case RuntimePlatform.WindowsWebPlayer:
                    return "WebPlayer";
                case RuntimePlatform.WindowsPlayer:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                    return "OSX";
                // Any platform not listed, the editor included, gets null.
                default:
                    return null;
            }
        }

        public static void ResetShader(ref Object target)
        {
        }

        public static Shader ResetShader(Shader _shader)
        {
            return _shader;
        }

        public static void ResetShader(Transform v_Obj)
        {
        }
    }
}
