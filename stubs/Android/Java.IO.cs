// Stand-in for Mono.Android's Java.IO: files and file output, on this machine's file system.
using System.IO;

namespace Java.IO
{
    public class File
    {
        readonly string path;

        public File(string pathname)
        {
            path = pathname;
        }

        public string AbsolutePath => Path.GetFullPath(path);

        public bool Exists() => System.IO.File.Exists(path);

        public bool Delete()
        {
            System.IO.File.Delete(path);
            return true;
        }

        // Files written here can already be read by everyone (the default permissions).
        public bool SetReadable(bool readable, bool ownerOnly) => Exists();

        public override string ToString() => path;
    }

    public class FileOutputStream
    {
        readonly FileStream stream;

        public FileOutputStream(File file)
        {
            stream = new FileStream(file.AbsolutePath, FileMode.Create, FileAccess.Write);
        }

        public void Write(byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
        }

        public void Flush()
        {
            stream.Flush();
        }

        public void Close()
        {
            stream.Dispose();
        }
    }
}
