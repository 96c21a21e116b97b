using GameKernel;

/// <summary>
/// Assets one scene keeps pooled.
/// </summary>
public class Record_Pool_Info : Record
{
    public readonly SecureInt Index = 0;

    public readonly string SceneName = string.Empty;

    public Pool_Asset_Info[] assetList;
}

public class Pool_Asset_Info
{
    public readonly string AssetName = string.Empty;

    public readonly SecureInt Count = 0;
}

/// <summary>
/// Sounds and effects every level loads before it starts (row 0).
/// </summary>
public class Record_Common_Preload_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_Preload_Audio_Info[] audioList;

    public Hero_Preload_FX_Info[] fxList;
}

/// <summary>
/// Sounds and effects to load with one hero model, keyed by the hero's Index.
/// </summary>
public class Record_Hero_Preload_Info : Record
{
    public readonly SecureInt Index = 0;

    public Hero_Preload_Audio_Info[] audioList;

    public Hero_Preload_FX_Info[] fxList;
}

public class Hero_Preload_Audio_Info
{
    public readonly string AudioName = string.Empty;
}

public class Hero_Preload_FX_Info
{
    public readonly string FxName = string.Empty;
}

/// <summary>
/// Effect a hero row names for preloading.
/// </summary>
public class Preload_Fx_Info
{
    public readonly string FxName = string.Empty;
}

public class Preload_Audio_Info
{
    public readonly string AudioName = string.Empty;
}

/// <summary>
/// Sound asset under a text key (Table_Audio_Info).
/// </summary>
public class Record_Audio_Info : Record
{
    public readonly string Index = string.Empty;

    public readonly string AudioClipName = string.Empty;
}

/// <summary>
/// Effect prefab under a text key (Table_Fx_Info).
/// </summary>
public class Record_Fx_Info : Record
{
    public readonly string Index = string.Empty;

    public readonly string FxName = string.Empty;
}
