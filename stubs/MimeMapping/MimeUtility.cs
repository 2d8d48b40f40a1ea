// Stand-in for the MimeMapping library, written for this program: maps a file name to its
// MIME type through the mime-db table of the MimeTypes source package.
namespace MimeMapping
{
    public static class MimeUtility
    {
        /// <summary>
        /// Returns the MIME type for the extension of <paramref name="file"/> (case-insensitive),
        /// or "application/octet-stream" when the extension is unknown or missing.
        /// </summary>
        public static string GetMimeMapping(string file)
        {
            return MimeTypes.GetMimeType(file);
        }
    }
}
