using System.IO;
using System.IO.Compression;

// Unpacks the patch archives PatchManager downloads.
public static class Zip
{
	public static void DeCompression(string _zipPath, string _targetDirectory)
	{
		Directory.CreateDirectory(_targetDirectory);
		ZipFile.ExtractToDirectory(_zipPath, _targetDirectory, true);
	}
}
