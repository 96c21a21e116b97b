/*
 * Network play settings record; NetPlayerSendLatency is initialized to 0.1.
 */
using GameKernel;

public class Record_Networkplay_Environment_Info : Record
{
    public enum NetworkPlayMode
    {
        ArenaNet = 1,
    }

	public readonly SecureInt Index = 0;
    public readonly SecureFloat NetPlayerSendLatency = 0.1f;
}
