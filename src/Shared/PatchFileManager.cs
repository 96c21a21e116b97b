using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// A patch list: one line per file, "path<TAB>size<TAB>version". The server's list
/// (patchinfo.tz) and the local record of what is installed (localpatchinfo.ver) share it.
/// </summary>
public class PatchInfo
{
	/// <summary>
	/// One file of the patch: its path under the patch root (and the CDN folder), size in bytes and
	/// version.
	/// </summary>
	public class Flyweight
	{
		public string FilePath;
		public int FileSize;
		public int Version;
	}

	public readonly Dictionary<string, Flyweight> Files = new Dictionary<string, Flyweight>();

	public void Load(byte[] bytes)
	{
		Files.Clear();
		using (StringReader reader = new StringReader(Encoding.UTF8.GetString(bytes)))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] fields = line.Split('\t');
				if (fields.Length < 3)
					continue;
				Flyweight file = new Flyweight { FilePath = fields[0], FileSize = int.Parse(fields[1]), Version = int.Parse(fields[2]) };
				Files[file.FilePath] = file;
			}
		}
	}

	public void Save(string path)
	{
		StringBuilder text = new StringBuilder();
		foreach (Flyweight file in Files.Values)
			text.Append(file.FilePath).Append('\t').Append(file.FileSize).Append('\t').Append(file.Version).Append('\n');
		File.WriteAllText(path, text.ToString());
	}
}

/// <summary>
/// Compares the server's patch list with the local record: CheckPatchInfo lists the files whose
/// version differs or that are missing under the patch root, and the record is updated file by
/// file as they arrive.
/// </summary>
public class PatchFileManager
{
	PatchInfo m_remote = new PatchInfo();
	PatchInfo m_local = new PatchInfo();
	List<PatchInfo.Flyweight> m_patchFiles = new List<PatchInfo.Flyweight>();
	long m_totalPatchFileSize = 0;

	public List<PatchInfo.Flyweight> PatchFiles { get { return m_patchFiles; } }
	public long TotalPatchFileSize { get { return m_totalPatchFileSize; } }

	public static byte[] ReadBytes(string path)
	{
		return File.ReadAllBytes(path);
	}

	public void LoadPatchInfo(byte[] bytes)
	{
		m_remote.Load(bytes);
	}

	/// <summary>
	/// No record yet (a first start) means nothing is installed.
	/// </summary>
	public void LoadLocalPatchInfo(string path)
	{
		if (File.Exists(path))
			m_local.Load(File.ReadAllBytes(path));
		else
			m_local.Files.Clear();
	}

	/// <summary>
	/// Records the whole server list as installed, once every file has arrived.
	/// </summary>
	public void SavePatchInfo(string path)
	{
		m_remote.Save(path);
	}

	public int CheckPatchInfo(string patchTargetRoot)
	{
		m_patchFiles.Clear();
		m_totalPatchFileSize = 0;
		foreach (PatchInfo.Flyweight file in m_remote.Files.Values)
		{
			PatchInfo.Flyweight installed;
			bool current = m_local.Files.TryGetValue(file.FilePath, out installed)
				&& installed.Version == file.Version
				&& File.Exists(Path.Combine(patchTargetRoot, file.FilePath));
			if (current)
				continue;
			m_patchFiles.Add(file);
			m_totalPatchFileSize += file.FileSize;
		}
		return m_patchFiles.Count;
	}

	public void UpdateLocalPatchInfo(PatchInfo.Flyweight patchFile)
	{
		m_local.Files[patchFile.FilePath] = patchFile;
	}

	public void SaveLocalPatchInfo(string path)
	{
		m_local.Save(path);
	}
}
