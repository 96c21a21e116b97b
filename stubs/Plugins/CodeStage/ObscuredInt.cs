// Stand-in for the CodeStage anti-cheat plug-in (CodeStage.AntiCheat.ObscuredTypes): the game only names the namespace; ObscuredInt keeps its int and converts to and from it.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.value;
        }
    }
}
