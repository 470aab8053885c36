using System.IO;

namespace PhotoMatch
{
    /// <summary>
    /// A photo found by photomatch.ProcessDir.
    /// </summary>
    public class PhotoFile
    {
        public string Filepath;     // full path
        public string Filename;     // name without its folder

        public PhotoFile(string path)
        {
            Filepath = Path.GetFullPath(path);
            Filename = Path.GetFileName(path);
        }
    }
}
