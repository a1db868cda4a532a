// Stand-in for Mono.Android's Android.OS: the saved-state bundle, the OS version and the
// shared storage.
//
// The phone's shared storage is a folder on this machine: the environment variable
// DRILLING_STUDIO_STORAGE, else "DrillingStudio" in the temp folder. ExternalStorageDirectory is
// that folder and the public directories (Documents, ...) are folders in it.
using System.IO;

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        Q = 29,
    }

    public static class Environment
    {
        public const string DirectoryDocuments = "Documents";

        // The storage folder stands for the built-in (emulated) shared storage.
        public static bool IsExternalStorageEmulated => true;

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(StorageFolder);

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Path.Combine(StorageFolder, type));

        internal static string StorageFolder =>
            System.Environment.GetEnvironmentVariable("DRILLING_STUDIO_STORAGE") is string folder && folder != ""
                ? Path.GetFullPath(folder)
                : Path.Combine(Path.GetTempPath(), "DrillingStudio");
    }
}
