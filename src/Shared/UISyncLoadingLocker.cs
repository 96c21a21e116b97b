using System;

/// <summary>
/// Shows the sync loading panel (which blocks input) for the length of a using block; nested
/// lockers keep it until the outermost one ends.
/// </summary>
public class UISyncLoadingLocker : IDisposable
{
	static int lockCount = 0;
	bool disposed = false;

	public UISyncLoadingLocker()
	{
		if (lockCount++ == 0)
			PanelRoot.Show<UIPanel_SyncLoading>();
	}

	public void Dispose()
	{
		if (disposed)
			return;
		disposed = true;
		if (--lockCount == 0)
			PanelRoot.Hide<UIPanel_SyncLoading>();
	}
}
