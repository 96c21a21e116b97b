/// <summary>
/// Opens the encrypted form (.taf) of an asset bundle. The encrypted bundles are not opened in
/// this build: DecryptAES gives null, which ResourceManager reports as "decrypt failed", and the
/// plain bundles are read instead.
/// </summary>
public static class FileDecryptor
{
	public static byte[] DecryptAES(string key, string iv, string path)
	{
		return null;
	}
}
