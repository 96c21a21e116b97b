/*
 * Reads child elements of an XElement into objects through XMLTypeSerializer, matching children by
 * local name with no namespace.
 */
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

public static class XElementSupportExtension
{
    public static T ParseElement<T>(this XElement x, string name) where T : class, new()
    {
        XElement node;
        return ParseElement<T>(x, name, out node);
    }

    public static T ParseElement<T>(this XElement x, string name, out XElement node) where T : class, new()
    {
        node = x.Element(XName.Get(name, string.Empty));
        // A missing child yields a new default T, never null, and the out node is null in that
        // case.
        if (node == null)
        {
            return new T();
        }

        return XMLTypeSerializer.ReadAttribute<T>( node );
    }

    public static T[] ParseElements<T>(this XElement x, string name) where T : class, new()
    {        
        List<T> values = new List<T>();

        // Every direct child with the name is read, in order; if there are none, the result is an
        // empty array.
        IEnumerable<XElement> nodes = x.Elements(XName.Get(name, string.Empty));
        if (nodes != null)
        {
            foreach(XElement element in nodes)
            {
                values.Add( XMLTypeSerializer.ReadAttribute<T>( element ) );
            }
        }

        return values.ToArray();
    }
}
