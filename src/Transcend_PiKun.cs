/*
 * Holds a single readonly flag, IsTranscendMaterialPiKun, which defaults to false.
 */
using GameKernel;

public class Transcend_PiKun
{
    public readonly bool IsTranscendMaterialPiKun ;
}
