// Stand-in for the maker's SALibrary (not to be had here): the file-name helpers the forms call.
using System.IO;

namespace SALibrary
{
    public static class SAUtil
    {
        /// <summary>Replaces every character that a file name cannot hold with '_'.</summary>
        public static string ReplaceFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name.Replace('\\', '_').Replace('/', '_');
        }

        /// <summary>The path itself when free, else "name (1).ext", "name (2).ext", ... the first that is free.</summary>
        public static string NextAvailableFilename(string path)
        {
            if (!File.Exists(path))
                return path;
            string dir = path.Substring(0, path.Length - Path.GetFileName(path).Length);
            string stem = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            for (int i = 1; ; i++)
            {
                string candidate = string.Format("{0}{1} ({2}){3}", dir, stem, i, ext);
                if (!File.Exists(candidate))
                    return candidate;
            }
        }
    }
}
