/*
 * Fills objects from XML attributes by reflection: each attribute name is matched to a public
 * field of the same name, the text is converted with TextConverter to the field's type, and the
 * field is set. The four ReadAttribute overloads differ only in how they walk the attributes of a
 * reader, a DOM node, an XElement or an XPathNavigator. All of them share getFieldInfo and
 * getOrCreate, which cache attribute-name-to-field lookups per type in a static map that Clear
 * empties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;

public class XMLTypeSerializer
{
    /// <summary>
    /// Cache is keyed by the assembly-qualified type name.
    /// </summary>
    private static Dictionary<string, Dictionary<string, FieldInfo>> m_cacheTree = new Dictionary<string, Dictionary<string, FieldInfo>>();

    public static void Clear()
    {
        m_cacheTree.Clear();
    }

    public static object ReadAttribute(XmlTextReader reader, Type type)
    {
        // The type needs a parameterless constructor; attributes without a matching field are
        // ignored, and fields without a matching attribute keep their default value.
        object tempObj = Activator.CreateInstance(type);

        Dictionary<string, FieldInfo> fieldDic = getOrCreate(type.AssemblyQualifiedName);

        MemberInfo[] infos = type.GetMembers();

        FieldInfo info = null;

        // Walks every attribute of the element the reader is on and leaves the reader positioned
        // on the last one.
        while (reader.MoveToNextAttribute())
        {
            info = getFieldInfo(fieldDic, type, infos, reader.Name);

            if (info == null)
                continue;

            object convertValue = GameKernel.TextConverter.Convert(reader.Value, info.FieldType);
            info.SetValue(tempObj, convertValue);
        }

        return tempObj;
    }

    public static T ReadAttribute<T>(XmlTextReader reader) where T : class
    {
        return ReadAttribute(reader, typeof(T)) as T;
    }

    public static T ReadAttribute<T>(XmlNode node) where T : class, new()
    {
        Type type = typeof(T);

		T tempObj = new T();

        Dictionary<string, FieldInfo> fieldDic = getOrCreate(type.AssemblyQualifiedName);

        MemberInfo[] infos = type.GetMembers();

        FieldInfo info = null;

        for (int index = 0; index < node.Attributes.Count; ++index)
        {
            info = getFieldInfo(fieldDic, type, infos, node.Attributes[index].Name);

            if (info == null)
                continue;

            object convertValue = GameKernel.TextConverter.Convert(node.Attributes[index].Value, info.FieldType);

            info.SetValue(tempObj, convertValue);
        }

        return tempObj;
    }

    public static T ReadAttribute<T>(XElement element) where T : class, new()
    {
        Type type = typeof(T);
        T tempObj = new T();

        Dictionary<string, FieldInfo> fieldDic = getOrCreate(type.AssemblyQualifiedName);

        MemberInfo[] infos = type.GetMembers();

        FieldInfo info = null;

        foreach (XAttribute attr in element.Attributes())
        {
            info = getFieldInfo(fieldDic, type, infos, attr.Name.LocalName);

            if (info == null)
                continue;

            object convertValue = GameKernel.TextConverter.Convert(attr.Value, info.FieldType);
            info.SetValue(tempObj, convertValue);
        }

        return tempObj;
    }

    public static T ReadAttribute<T>(XPathNavigator nav) where T : class, new()
    {
        Type type = typeof(T);
        T tempObj = new T();

        Dictionary<string, FieldInfo> fieldDic = getOrCreate(type.AssemblyQualifiedName);
        MemberInfo[] infos = type.GetMembers();

        FieldInfo info = null;
        // The navigator is not moved back to its element after the loop.
        for (bool attr = nav.MoveToFirstAttribute(); attr; attr = nav.MoveToNextAttribute())
        {
            string name = nav.Name;
            info = getFieldInfo(fieldDic, type, infos, name);

            if (info == null)
                continue;

            object convertValue = GameKernel.TextConverter.Convert(nav.Value, info.FieldType);
            info.SetValue(tempObj, convertValue);
        }

        return tempObj;
    }

    /// <summary>
    /// On a cache miss it scans the member list for an exact, case-sensitive name match. A match
    /// that is not a public field, such as a property, makes GetField return null, and that null is
    /// cached, so the name is skipped from then on. A name with no matching member is not cached
    /// and is scanned again on every call.
    /// </summary>
    static private FieldInfo getFieldInfo(Dictionary<string, FieldInfo> fieldDic, Type type, MemberInfo[] members, string name)
    {
        FieldInfo info = null;

        if (fieldDic.TryGetValue(name, out info) == false)
        {
            for (int member = 0; member < members.Length; ++member)
            {
                if (!members[member].Name.Equals(name))
                    continue;

                info = type.GetField(members[member].Name);
                fieldDic.Add(name, info);
            }
        }

        return info;
    }

    static private Dictionary<string, FieldInfo> getOrCreate(string name)
    {
        Dictionary<string, FieldInfo> fieldDic = null;

        // Each type gets one inner map on first use, and all four ReadAttribute overloads share
        // it.
        if (m_cacheTree.TryGetValue(name, out fieldDic) == false)
        {
            fieldDic = new Dictionary<string, FieldInfo>();
            m_cacheTree.Add(name, fieldDic);
        }
        else
        {
            fieldDic = m_cacheTree[name];
        }

        return fieldDic;
    }
}
