// Stand-in for the game's patch server: the files PatchManager downloads (placeholder until the game data lands).
namespace Revolt3.Server
{
    public static class PatchFiles
    {
        /// <summary>Builds the patch files from the game's Resources folder into workDir; afterwards DataManager's getters read the built tables.</summary>
        public static void Prepare(string resourcesPath, string workDir) { }
        /// <summary>The file at path (after "/patch/", e.g. "Android/path_version.dat"), or null.</summary>
        public static byte[] Get(string path) { return null; }
    }
}
