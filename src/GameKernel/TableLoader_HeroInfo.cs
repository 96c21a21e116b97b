/*
 * Loads hero definition records from an XML byte buffer into the target table, keyed by Index.
 * load takes the root's direct "HeroInfo" children and fills each record from its child elements
 * through fourteen Parse_ helpers. List helpers collect every child with one name into an array,
 * which may be empty. Single helpers take the first child with one name, or fall back to a
 * default-constructed object. Each helper rescans the record's full child list, so child kinds may
 * appear in any order and may interleave. As in the other loaders, a null table or any exception
 * is latched in the exception field and stops further LoadBuffer calls.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    internal class TableLoader_HeroInfo : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// This is the failure latch returned by LastException. The constructor sets it for a null
        /// table, and LoadBuffer's catch sets it for any error.
        /// </summary>
        private System.Exception exception;
        public TableLoader_HeroInfo(TableBase i_targetTable)
        {
            this.targetTable = i_targetTable;
            if(this.targetTable == null)
            {
                this.exception = new System.Exception("table cannot be null");
            }
        }

        System.Exception ILoader.LastException
        {
            get { return this.exception; }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // After any failure, this instance refuses every further buffer.
            if (this.exception != null) 
                return false;

            try
            {
                MemoryStream ms = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(ms);
                // With a null resolver, external entity and DTD references are not fetched.
                xmlReader.XmlResolver = null;
                this.load(xmlReader);
            }
            catch (System.Exception ex)
            {
                // Heroes inserted before the throw stay in the table, so a failed load can leave
                // it partly filled.
                this.exception = ex;
                Debug.LogError(this.exception.ToString());
                return false;
            }
            return true;
        }

        void load(XmlTextReader i_xmlReader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(i_xmlReader);
            XmlNode node = null;
            foreach (XmlNode rootNode in xmlDoc.DocumentElement.ChildNodes)
            {
                node = rootNode;
                // The match is ordinal and case-sensitive. Other elements and comment nodes
                // directly under the root are skipped.
                if ("HeroInfo" != node.Name) 
                    continue;
                    
                // For example, a hero with children ComboAttack, HeroSkill and ComboAttack ends
                // with a ComboAttackList of length 2 and a HeroSkillList of length 1. Its
                // single-valued fields with no matching child get default-constructed objects
                // rather than null.
                Record_Hero_Info record = node.ReadAttributeFromXmlNode<Record_Hero_Info>();
                record.ComboAttackList = Parse_ComboAttack(node);
                record.HeroSkillList = Parse_HeroSkill(node);
                // The helpers read only the XML node and never the record, so none of them depends
                // on values that an earlier assignment set.
                record.HeroLeaderSkill = Parse_HeroLeaderSkill(node);
                record.HeroFormulaInfo = Parse_HeroFormulaInfo(node);
                record.HeroDescInfo = Parse_HeroDescInfo(node);
                record.HeroSpecialSkill = Parse_HeroSpecialSkill(node);
                record.HeroTagSkill = Parse_HeroTagSkill(node);
                record.HeroSpawnSkill = Parse_HeroSpawnSkill(node);
                record.HeroTypeSKill = Parse_HeroTypeSkill(node);
                record.TranscendPiKun = Parse_TranscendPiKun(node);
                record.AIInfo = Parse_AIInfo(node);
                record.AIPhaseList = Parse_AIPhase(node);
                record.PreloadFxInfoList = Parse_PreloadFxInfoList(node);
                record.PreloadAudioInfoList = Parse_PreloadAudioInfoList(node);
                this.targetTable.Insert(record.Index, record);
            }
        }

        /// <summary>
        /// ComboAttack and HeroSkill children share the Hero_Skill_Info type but land in separate
        /// arrays, told apart only by element name.
        /// </summary>
        Hero_Skill_Info[] Parse_ComboAttack(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Hero_Skill_Info> comboAttackList = new List<Hero_Skill_Info>();

            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("ComboAttack" != node.Name) 
                    continue;

                Hero_Skill_Info comboAttack = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                comboAttackList.Add(comboAttack);
            }

            // A hero with no ComboAttack children gets an empty array.
            return comboAttackList.ToArray();
        }
        
        Hero_Skill_Info[] Parse_HeroSkill(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Hero_Skill_Info> heroSkillList = new List<Hero_Skill_Info>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroSkill" != node.Name) 
                    continue;

                Hero_Skill_Info heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                heroSkillList.Add(heroSkill);
            }

            return heroSkillList.ToArray();
        }
        
        /// <summary>
        /// Returns the first HeroLeaderSkill child. Later duplicates are ignored because of the
        /// break.
        /// </summary>
        Hero_Skill_Info Parse_HeroLeaderSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkill = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroLeaderSkill" == node.Name)
                {
                    heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                    break;
                }
            }

            // This fallback covers both a missing child and a null read, so HeroLeaderSkill on the
            // record is never null.
            if (heroSkill == null)
            {
                heroSkill = new Hero_Skill_Info();
            }

            return heroSkill;
        }
        
        /// <summary>
        /// Uses the same first-match-or-default rule as Parse_HeroLeaderSkill, for HeroSpecialSkill
        /// children.
        /// </summary>
        Hero_Skill_Info Parse_HeroSpecialSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkill = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroSpecialSkill" == node.Name)
                {
                    heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                    break;
                }
            }

            if (heroSkill == null)
            {
                heroSkill = new Hero_Skill_Info();
            }

            return heroSkill;
        }
        
        /// <summary>
        /// Uses the same first-match-or-default rule, for HeroTagSkill children. A second
        /// HeroTagSkill is never read.
        /// </summary>
        Hero_Skill_Info Parse_HeroTagSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkill = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroTagSkill" == node.Name)
                {
                    heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                    break;
                }
            }

            if (heroSkill == null)
            {
                heroSkill = new Hero_Skill_Info();
            }

            return heroSkill;
        }
        
        /// <summary>
        /// Uses the same first-match-or-default rule, for HeroSpawnSkill children.
        /// </summary>
        Hero_Skill_Info Parse_HeroSpawnSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkill = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroSpawnSkill" == node.Name)
                {
                    heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                    break;
                }
            }

            if (heroSkill == null)
            {
                heroSkill = new Hero_Skill_Info();
            }

            return heroSkill;
        }

        /// <summary>
        /// Uses the same first-match-or-default rule, for HeroTypeSkill children. The result is
        /// stored in the record's HeroTypeSKill field.
        /// </summary>
        Hero_Skill_Info Parse_HeroTypeSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkill = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroTypeSkill" == node.Name)
                {
                    heroSkill = node.ReadAttributeFromXmlNode<Hero_Skill_Info>();
                    break;
                }
            }

            if (heroSkill == null)
            {
                heroSkill = new Hero_Skill_Info();
            }

            return heroSkill;
        }

        /// <summary>
        /// The element is named FormulaInfo, without the Hero prefix that the method name carries.
        /// The first match wins, and a missing element yields a default Hero_Formula_Info.
        /// </summary>
        Hero_Formula_Info Parse_HeroFormulaInfo(XmlNode i_rootNode)
        {
            Hero_Formula_Info hfi = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("FormulaInfo" == node.Name)
                {
                    hfi = node.ReadAttributeFromXmlNode<Hero_Formula_Info>();
                    break;
                }
            }

            if (hfi == null)
            {
                hfi = new Hero_Formula_Info();
            }
            return hfi;
        }

        /// <summary>
        /// Takes the first HeroDescInfo child, or a default Hero_Desc_Info when none is found or
        /// the read gives null.
        /// </summary>
        Hero_Desc_Info Parse_HeroDescInfo(XmlNode i_rootNode)
        {
            Hero_Desc_Info hhi = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("HeroDescInfo" == node.Name)
                {
                    hhi = node.ReadAttributeFromXmlNode<Hero_Desc_Info>();
                    break;
                }
            }

            if (hhi == null)
            {
                hhi = new Hero_Desc_Info();
            }
            return hhi;
        }

        /// <summary>
        /// Takes the first AIInfo child, or a default AI_Info, so AIInfo on the record is always
        /// set.
        /// </summary>
        AI_Info Parse_AIInfo(XmlNode i_rootNode)
        {
            AI_Info aiInfo = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("AIInfo" == node.Name)
                {
                    aiInfo = node.ReadAttributeFromXmlNode<AI_Info>();
                    break;
                }
            }

            if (aiInfo == null)
            {
                aiInfo = new AI_Info();
            }

            return aiInfo;
        }

        /// <summary>
        /// Takes the first TranscendPiKun child, or a default instance when it is absent.
        /// </summary>
        Transcend_PiKun Parse_TranscendPiKun(XmlNode i_rootNode)
        {
            Transcend_PiKun tpk = null;
            XmlNode node = null;
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("TranscendPiKun" == node.Name)
                {
                    tpk = node.ReadAttributeFromXmlNode<Transcend_PiKun>();
                    break;
                }
            }

            if (tpk == null)
            {
                tpk = new Transcend_PiKun();
            }
            return tpk;
        }

        /// <summary>
        /// Unlike AIInfo, phases are a list. Every AIPhase child is kept in document order, and a
        /// hero without any gets an empty array rather than a default object.
        /// </summary>
        AI_Phase_Info[] Parse_AIPhase(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<AI_Phase_Info> aiPhaseList = new List<AI_Phase_Info>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("AIPhase" != node.Name) 
                    continue;

                AI_Phase_Info aiPhase = node.ReadAttributeFromXmlNode<AI_Phase_Info>();
                aiPhaseList.Add(aiPhase);
            }

            return aiPhaseList.ToArray();
        }

        /// <summary>
        /// The tag name keeps underscores, "Preload_Fx_Info", matching the type name rather than
        /// the camel-case style of the other tags. A tag spelled differently is silently skipped.
        /// </summary>
        Preload_Fx_Info[] Parse_PreloadFxInfoList(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Preload_Fx_Info> infoList = new List<Preload_Fx_Info>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Preload_Fx_Info" != node.Name) 
                    continue;

                Preload_Fx_Info info = node.ReadAttributeFromXmlNode<Preload_Fx_Info>();
                infoList.Add(info);
            }

            return infoList.ToArray();
        }

        /// <summary>
        /// Uses the same underscore tag style and the same skip-on-mismatch rule, for
        /// "Preload_Audio_Info" children. No matches give an empty array.
        /// </summary>
        Preload_Audio_Info[] Parse_PreloadAudioInfoList(XmlNode i_rootNode)
        {
            XmlNode node = null;
            List<Preload_Audio_Info> infoList = new List<Preload_Audio_Info>();
            foreach (XmlNode rootNode in i_rootNode.ChildNodes)
            {
                node = rootNode;
                if ("Preload_Audio_Info" != node.Name) 
                    continue;

                Preload_Audio_Info info = node.ReadAttributeFromXmlNode<Preload_Audio_Info>();
                infoList.Add(info);
            }

            return infoList.ToArray();
        }
    }
}
