using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Unpacks zip archives (the base data shipped with the app).
/// </summary>
public static class ZipHelper
{
    /// <summary>
    /// Unpacks every entry of the zip file into the folder, overwriting files that exist; on
    /// failure returns false and says why in error.
    /// </summary>
    public static bool UnZipFile(string zipFile, string outDir, out string error)
    {
        error = string.Empty;
        try
        {
            ZipFile.ExtractToDirectory(zipFile, outDir, true);
            return true;
        }
        catch (Exception e)
        {
            error = e.Message;
            return false;
        }
    }
}
