/*
 * Parses a package list XML buffer into four kinds of package groups, for heroes, runes, equipment
 * and equipment shards, and hands each group to MailManager.instance keyed by its Index. Unlike
 * the sibling loaders, load never inserts into the target table. The table only matters for the
 * null check that decides whether LoadBuffer runs at all. Each kind is found with an absolute
 * XPath query, and its group's entries are read from that node's children by a matching helper.
 * The four sections run in a fixed order, and an exception in one stops the later ones and leaves
 * LoadBuffer returning false from then on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    public class TableLoader_PackageListInfo : ILoader
    {
        TableBase targetTable;
        Exception exception;

        /// <summary>
        /// The table is never written by this loader; a null one still sets the stored exception
        /// and blocks every load.
        /// </summary>
        public TableLoader_PackageListInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if (targetTable == null)
            {
                exception = new Exception("table cannot be null");
            }
        }

        Exception ILoader.LastException
        {
            get { return exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (exception != null)
            {
                return false;
            }

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // External entity resolution is disabled, so only the bytes in the buffer are
                // parsed.
                xmlReader.XmlResolver = null;
                load(xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
                return false;
            }

            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument tempDataDoc = new XmlDocument();
            // The whole buffer is loaded into a DOM first because the sections below query it with
            // XPath instead of walking it once.
            tempDataDoc.Load(i_xmlReader);

            // INFO :: HeroPackageListV2
            XmlNodeList heroPackageListNodes0 = tempDataDoc.SelectNodes("/PackageList/HeroPackageListv2/PackageHero");

            foreach (XmlNode eachNode in heroPackageListNodes0)
            {
                Package_HeroGroup Package_HeroGroup = XMLTableLoader.ReadAttributeFromXmlNode<Package_HeroGroup>(eachNode);
                Package_HeroGroup.PackageInfo = Parse_PackageHeroInfo(eachNode);

                // Index is cast to int for the manager's key; groups already handed over stay
                // registered if a later section throws.
                MailManager.instance.InsertHeroPackageList((int)Package_HeroGroup.Index, Package_HeroGroup);
            }

            // INFO :: PackageListRune
            XmlNodeList runePackageListNodes0 = tempDataDoc.SelectNodes("/PackageList/PackageListRune/PackageRune");

            foreach (XmlNode eachNode in runePackageListNodes0)
            {
                Package_RuneGroup Package_RuneGroup = XMLTableLoader.ReadAttributeFromXmlNode<Package_RuneGroup>(eachNode);
                Package_RuneGroup.PackageInfo = Parse_PackageRuneInfo(eachNode);

                MailManager.instance.InsertRunePackageList((int)Package_RuneGroup.Index, Package_RuneGroup);
            }
            // INFO :: PackageListEquipItem
            XmlNodeList equipItemPackageListNodes0 = tempDataDoc.SelectNodes("/PackageList/PackageListEquipItem/PackageEquipItem");

            foreach (XmlNode eachNode in equipItemPackageListNodes0)
            {
                Package_EquipItemGroup Package_EquipItemGroup = XMLTableLoader.ReadAttributeFromXmlNode<Package_EquipItemGroup>(eachNode);
                Package_EquipItemGroup.PackageInfo = Parse_PackageEquipItemInfo(eachNode);

                MailManager.instance.InsertEquipItemPackageList((int)Package_EquipItemGroup.Index, Package_EquipItemGroup);
            }

            // INFO :: PackageListEquipItemShard
            XmlNodeList fragmentItemPackageListNodes0 = tempDataDoc.SelectNodes("/PackageList/PackageListEquipItemShard/PackageEquipItemShard");

            foreach (XmlNode eachNode in fragmentItemPackageListNodes0)
            {
                Package_FragmentItemGroup Package_FragmentItemGroup = XMLTableLoader.ReadAttributeFromXmlNode<Package_FragmentItemGroup>(eachNode);
                Package_FragmentItemGroup.PackageInfo = Parse_PackageFragmentItemInfo(eachNode);

                MailManager.instance.InsertFragmentItemPackageList((int)Package_FragmentItemGroup.Index, Package_FragmentItemGroup);
            }
        }

        /// <summary>
        /// Collects direct "PackageHeroInfo" children in document order; a group with none gets an
        /// empty array.
        /// </summary>
        Package_HeroInfo[] Parse_PackageHeroInfo(XmlNode i_rootNode)
        {
            List<Package_HeroInfo> container = new List<Package_HeroInfo>();

            foreach (XmlNode eachNode in i_rootNode.ChildNodes)
            {
                if ("PackageHeroInfo" != eachNode.Name)
                    continue;

                Package_HeroInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Package_HeroInfo>(eachNode);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Collects direct "PackageRuneInfo" children in document order, ignoring any other names.
        /// </summary>
        Package_RuneInfo[] Parse_PackageRuneInfo(XmlNode i_rootNode)
        {
            List<Package_RuneInfo> container = new List<Package_RuneInfo>();

            foreach (XmlNode eachNode in i_rootNode.ChildNodes)
            {
                if ("PackageRuneInfo" != eachNode.Name)
                    continue;

                Package_RuneInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Package_RuneInfo>(eachNode);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Collects direct "PackageEquipItemInfo" children; the match is ordinal, so the casing
        /// must be exact.
        /// </summary>
        Package_EquipItemInfo[] Parse_PackageEquipItemInfo(XmlNode i_rootNode)
        {
            List<Package_EquipItemInfo> container = new List<Package_EquipItemInfo>();

            foreach (XmlNode eachNode in i_rootNode.ChildNodes)
            {
                if ("PackageEquipItemInfo" != eachNode.Name)
                    continue;

                Package_EquipItemInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Package_EquipItemInfo>(eachNode);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }

        /// <summary>
        /// Matches "PackageEquipItemShardInfo" even though the result type says Fragment, since
        /// that is the element name the shard section uses.
        /// </summary>
        Package_FragmentItemInfo[] Parse_PackageFragmentItemInfo(XmlNode i_rootNode)
        {
            List<Package_FragmentItemInfo> container = new List<Package_FragmentItemInfo>();

            foreach (XmlNode eachNode in i_rootNode.ChildNodes)
            {
                if ("PackageEquipItemShardInfo" != eachNode.Name)
                    continue;

                Package_FragmentItemInfo holdingRecord = XMLTableLoader.ReadAttributeFromXmlNode<Package_FragmentItemInfo>(eachNode);
                container.Add(holdingRecord);
            }

            return container.ToArray();
        }
    }
}
