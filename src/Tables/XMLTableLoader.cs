using System.Xml;

namespace GameKernel
{
    /// <summary>
    /// Reads one row from the attributes of an XML element (see XMLTypeSerializer).
    /// </summary>
    public static class XMLTableLoader
    {
        public static T ReadAttributeFromXmlNode<T>(this XmlNode node) where T : class, new()
        {
            return XMLTypeSerializer.ReadAttribute<T>(node);
        }
    }
}
