/*
 * Keeps one shared XML name table, so names added through it can be compared by reference instead
 * of by content.
 */
using System.Xml;

public class XMLNameTable
{
    static System.Xml.NameTable m_nameTable = new System.Xml.NameTable();
    static public System.Xml.XmlNameTable Table
    {
        get
        {
            return m_nameTable;
        }
    }

    static public object Add(string name)
    {
        return m_nameTable.Add(name);
    }

    public static bool CompareNode(object objA, XmlNode nodeB)
    {
        // True only when both are the same string instance, such as two names atomized by this
        // table.
        return object.ReferenceEquals(objA, nodeB.Name);
    }

    public static bool CompareString(object objA, string objB)
    {
        return object.ReferenceEquals(objA, objB);
    }

    /// <summary>
    /// Drops the table itself rather than emptying it, so Table returns null afterwards.
    /// </summary>
    public static void Clear()
    {
        m_nameTable = null;
    }
}
