// Stand-in for the JsonFx serializer inside the A* Pathfinding plug-in (Pathfinding.Serialization.JsonFx): the game only names the namespace, so it holds the member attribute alone.
using System;

namespace Pathfinding.Serialization.JsonFx
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class JsonMemberAttribute : Attribute
    {
    }
}
