// Stand-in for the Android APIs the app calls: the public DCIM folder is a folder on this machine
// named by the setting (environment variable) BELVORO_DCIM, by default ~/DCIM; the media scanner
// has no gallery to tell.
namespace Android.OS
{
    public static class Environment
    {
        public static string DirectoryDcim => "DCIM";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = System.Environment.GetEnvironmentVariable("BELVORO_" + type.ToUpperInvariant())
                ?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), type);
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => Path = path;
        public string Path { get; }
    }
}

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.App
{
    public static class Application
    {
        public static Android.Content.Context Context { get; } = new();
    }
}

namespace Android.Media
{
    public static class MediaScannerConnection
    {
        public static void ScanFile(Android.Content.Context context, string[] paths, string[] mimeTypes, object callback)
        {
        }
    }
}
