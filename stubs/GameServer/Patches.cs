// Stand-in of the game's patch server (CDN): the patch list and the asset bundles the Patcher downloads.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// Every data folder of the game's resources (UNITY_RESOURCES_PATH, else src/Resources found
    /// above the program) is one asset bundle at the same path: Prepatch/PreGameDatabase is served
    /// as Prepatch/PreGameDatabase.assetbundle. A bundle file lists its assets; the engine
    /// stand-in reads them from the data folder. patchinfo.tz lists the bundles the way
    /// PatchInfo reads them: "path TAB size TAB version" a line.
    /// </summary>
    public class Patches
    {
        public const string ListName = "patchinfo.tz";
        const string BundleExt = ".assetbundle";
        const int Version = 1;

        readonly string root;

        public Patches()
        {
            root = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; string.IsNullOrEmpty(root) && !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "src", "Resources")))
                    root = Path.Combine(dir, "src", "Resources");
        }

        /// <summary>The file at path within the patch folder, or null.</summary>
        public string Get(string path)
        {
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                return null;
            if (path == ListName)
            {
                var list = new StringBuilder();
                foreach (string dir in Directory.GetDirectories(root, "*", SearchOption.AllDirectories).OrderBy(d => d, StringComparer.Ordinal))
                {
                    string bundle = Bundle(dir);
                    if (bundle.Length > 0)
                        list.Append(Relative(dir)).Append(BundleExt).Append('\t').Append(Encoding.UTF8.GetByteCount(bundle)).Append('\t').Append(Version).Append('\n');
                }
                return list.ToString();
            }
            if (!path.EndsWith(BundleExt, StringComparison.Ordinal) || path.Contains(".."))
                return null;
            string folder = Path.Combine(root, path.Substring(0, path.Length - BundleExt.Length));
            string assets = Directory.Exists(folder) ? Bundle(folder) : string.Empty;
            return assets.Length > 0 ? assets : null;
        }

        string Relative(string dir)
        {
            return dir.Substring(root.TrimEnd('/').Length + 1).Replace('\\', '/');
        }

        /// <summary>The asset names of a data folder, one a line; empty for a folder holding no file.</summary>
        static string Bundle(string dir)
        {
            var names = Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta", StringComparison.Ordinal))
                .Select(f => Path.GetFileNameWithoutExtension(f) + "\n").OrderBy(n => n, StringComparer.Ordinal);
            return string.Concat(names);
        }
    }
}
