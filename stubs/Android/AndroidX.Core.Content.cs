// Stand-in for AndroidX.Core's FileProvider: content Uris for files in the shared storage, as
// the app's manifest declares it (authority: package name + ".provider"; paths:
// Resources/xml/provider_paths.xml, the whole external storage as "external_files").
using System;
using System.IO;
using System.Linq;
using Android.Content;

namespace AndroidX.Core.Content
{
    public class FileProvider
    {
        const string PathName = "external_files";

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string root = Android.OS.Environment.StorageFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string path = file.AbsolutePath;
            if (!path.StartsWith(root, StringComparison.Ordinal))
                throw new ArgumentException("Failed to find configured root that contains " + path);
            var segments = path.Substring(root.Length).Split(Path.DirectorySeparatorChar);
            return new Android.Net.Uri("content://" + authority + "/" + PathName + "/" + string.Join("/", segments.Select(Uri.EscapeDataString)));
        }

        // What a receiving app reads through the provider: the file behind a content Uri.
        internal static Java.IO.File GetFileForUri(Android.Net.Uri uri)
        {
            var segments = uri.ToString().Substring("content://".Length).Split('/').Skip(2).Select(Uri.UnescapeDataString);
            return new Java.IO.File(Path.Combine(new[] { Android.OS.Environment.StorageFolder }.Concat(segments).ToArray()));
        }
    }
}
