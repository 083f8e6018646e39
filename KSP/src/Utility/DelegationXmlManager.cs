/*
 * Persists the panel's delegation state in an XML file in the application's startup folder and
 * reads single values back from it. Every public method reloads the file from disk through
 * ReadDelegationXmlFile, so no parsed document is kept between calls. SaveDelegationXml first asks
 * VerifyXmlData whether every element it is about to write exists. If any is missing, the whole
 * file is replaced by CreateDefaultxmlConfiguration's layout before writing, which discards every
 * saved value. Element names are built by joining a fixed prefix with enum names, so the default
 * layout and the save and verify paths must use the same prefixes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LogNut;
using System.Windows.Forms;
using KSP.Controls;
using Devices.ksp;
using System.IO;


namespace KSP.Utility
{
    public static class DelegationXmlManager
    {
        /// <summary>
        /// File name only; each method joins it to Application.StartupPath, so the file always
        /// lives beside the executable.
        /// </summary>
        static string xmlFileName = "KSPDelegationConfiguration.xml";

        /// <summary>
        /// Returns the parsed configuration file. A missing file is created with default values
        /// first. A file that fails to load is logged, overwritten with defaults and read again by
        /// a recursive call.
        /// </summary>
        public static XmlDocument ReadDelegationXmlFile()
        {
            XmlDocument xmlData = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities referenced
            // by the file.
            xmlData.XmlResolver = null;
            string xmlFileFullPath = string.Format("{0}\\{1}", Application.StartupPath, xmlFileName);

            try
            {
                if (File.Exists(xmlFileFullPath))
                {
                    xmlData.Load(xmlFileFullPath);
                }
                else
                {
                    CreateDefaultxmlConfiguration();
                    xmlData.Load(xmlFileFullPath);
                }
            }
            catch (Exception e)
            {
                 // Any load error, such as malformed XML, replaces the user's file with defaults,
                 // so earlier saved values are lost.
                 LogManager.LogException(e);
                CreateDefaultxmlConfiguration();
                xmlData = ReadDelegationXmlFile();
            }

            return xmlData;
        }

        /// <summary>
        /// Returns the text of one element. When meBankXMlNode names a bank, input is looked up
        /// under that bank's element: for example ("PartitionPrimaryRow1", "ME1") reads
        /// /DelegationData/ME1/PartitionPrimaryRow1, which is "Key1" in the default file. When
        /// meBankXMlNode is empty or is "LastDelegation", input is read as a direct child of the
        /// root: for example ("CurrentSelectedRow", "LastDelegation") reads
        /// /DelegationData/CurrentSelectedRow.
        /// </summary>
        public static string ReadDelegationXmlInnerText(string input, string meBankXMlNode)
        {
            string output = string.Empty;
            XmlDocument xmlData = ReadDelegationXmlFile();
            if ((xmlData != null) && (!meBankXMlNode.Equals("LastDelegation")) && (!string.IsNullOrEmpty(meBankXMlNode)))
            {
                output = xmlData.SelectSingleNode(string.Format("/DelegationData/{0}/{1}", meBankXMlNode, input)).InnerText;
                xmlData = null;
            }
            else if (xmlData != null)
            {
                output = xmlData.SelectSingleNode(string.Format("/DelegationData/{0}", input)).InnerText;
                xmlData = null;
            }
            return output;
        }
        
        /// <summary>
        /// Writes the delegation manager's row modes, KF aux delegations, shift states, per-bank
        /// partition buses, current bank and current row into the file, then saves it. The optional
        /// node and text pair is written only when both are non-empty. The node path is relative to
        /// the root, so a value such as "ME1/DelegationMEPartitions" reaches the per-bank element
        /// that the defaults create.
        /// </summary>
        public static void SaveDelegationXml(DelegationManager delegationManager, string mePartitionNode = "", string mePartitionInnerText = "")
        {
            XmlDocument xmlData = ReadDelegationXmlFile();

            // Verification runs before any write, so a file with an older or partial layout is
            // rebuilt once and never half-updated. Because the rebuild replaces everything, values
            // the manager does not hold revert to their defaults.
            if (!VerifyXmlData(delegationManager, xmlData, mePartitionNode, mePartitionInnerText))
            {
                CreateDefaultxmlConfiguration();
                xmlData = ReadDelegationXmlFile();
            }

            if (xmlData != null)
            {
                if ((mePartitionNode != string.Empty) && (mePartitionInnerText != string.Empty))
                {
                    XmlNode mePart = xmlData.SelectSingleNode(string.Format("/DelegationData/{0}", mePartitionNode));
                    // Missing elements are skipped rather than created, so a value with no
                    // matching element is silently not saved.
                    if (mePart != null)
                    {
                        mePart.InnerText = mePartitionInnerText;
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, RowMode> rowMode in delegationManager.RowModes)
                {
                    // The element name is the prefix plus the row's enum name, matching the names
                    // CreateDefaultxmlConfiguration builds from the same enum.
                    XmlNode xmlRowMode = xmlData.SelectSingleNode(string.Format("/DelegationData/RowMode{0}", rowMode.Key.ToString()));
                    if (xmlRowMode != null)
                    {
                        xmlRowMode.InnerText = delegationManager.RowModes[rowMode.Key].ToString();
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, KFrameDelegationBus> rowDelegation in delegationManager.RowKFAuxDelgations)
                {
                    XmlNode xmlRowKFAuxDelegation = xmlData.SelectSingleNode(string.Format("/DelegationData/RowKFAuxDelegation{0}", rowDelegation.Key.ToString()));
                    if (xmlRowKFAuxDelegation != null)
                    {
                        xmlRowKFAuxDelegation.InnerText = delegationManager.RowKFAuxDelgations[rowDelegation.Key].ToString();
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, ShiftState> shiftState in delegationManager.RowShiftStates)
                {
                    XmlNode xmlShiftState = xmlData.SelectSingleNode(string.Format("/DelegationData/RowShiftState{0}", shiftState.Key.ToString()));
                    if (xmlShiftState != null)
                    {
                        xmlShiftState.InnerText = delegationManager.RowShiftStates[shiftState.Key].ToString();
                    }
                }

                // delegation
                foreach (KeyValuePair<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>> me in delegationManager)
                {
                    Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>> partition = me.Value;
                    string meMainNode = string.Format("/DelegationData/{0}", me.Key);

                    foreach (KeyValuePair<Partition, Dictionary<KSPPanelRow, MEBus>> rows in partition)
                    {
                        // Only the Primary, Secondary and Both partitions have elements; entries
                        // under any other partition key are not written.
                        if (rows.Key == Partition.Primary)
                        {
                            string meNode = string.Format("{0}/PartitionPrimary", meMainNode);
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                // The row name is appended directly, without a slash:
                                // "/DelegationData/ME2/PartitionSecondary" plus "Row3" gives
                                // "/DelegationData/ME2/PartitionSecondaryRow3".
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                XmlNode xmlRowBusDelegation = xmlData.SelectSingleNode(meRow);
                                if (xmlRowBusDelegation != null)
                                {
                                    xmlRowBusDelegation.InnerText = buses.Value.ToString();
                                }
                            }
                        }

                        if (rows.Key == Partition.Secondary)
                        {
                            string meNode = string.Format("{0}/PartitionSecondary", meMainNode);
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                XmlNode xmlRowBusDelegation = xmlData.SelectSingleNode(meRow);
                                if (xmlRowBusDelegation != null)
                                {
                                    xmlRowBusDelegation.InnerText = buses.Value.ToString();
                                }
                            }
                        }

                        if (rows.Key == Partition.Both)
                        {
                            string meNode = string.Format("{0}/PartitionBoth", meMainNode);
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                XmlNode xmlRowBusDelegation = xmlData.SelectSingleNode(meRow);
                                if (xmlRowBusDelegation != null)
                                {
                                    xmlRowBusDelegation.InnerText = buses.Value.ToString();
                                }
                            }
                        }
                    }
                }


                // save last Delegation made
                if (!string.IsNullOrEmpty(delegationManager.CurrentME.ToString()))
                {
                    XmlNode xmlLastDelegation = xmlData.SelectSingleNode("/DelegationData/LastDelegation");
                    if (xmlLastDelegation != null)
                    {
                        xmlLastDelegation.InnerText = delegationManager.CurrentME.ToString();
                    }
                }

                // save curent row selected
                if (!string.IsNullOrEmpty(delegationManager.CurrentRow.ToString()))
                {
                    XmlNode xmlCurrentRow = xmlData.SelectSingleNode("/DelegationData/CurrentSelectedRow");
                    if (xmlCurrentRow != null)
                    {
                        xmlCurrentRow.InnerText = delegationManager.CurrentRow.ToString();
                    }
                }

                // Saving overwrites the file in place with the whole modified document.
                string xmlFileFullPath = string.Format("{0}\\{1}", Application.StartupPath, xmlFileName);

                xmlData.Save(xmlFileFullPath);

                xmlData = null;
            }
        }

        /// <summary>
        /// For every row whose mode in the manager is AUX or AUXSelect, clears the stored KF aux
        /// delegation when it still holds "Nothing", which is the default text. The row modes come
        /// from the manager, not from the file. Only the file changes; the manager is not updated.
        /// </summary>
        public static void AuxSelectNothingCheck(DelegationManager delegationManager)
        {
            XmlDocument xmlData = ReadDelegationXmlFile();

            foreach (KeyValuePair<KSPPanelRow, RowMode> rowMode in delegationManager.RowModes)
            {
                if ((rowMode.Value.Equals(RowMode.AUXSelect) || (rowMode.Value.Equals(RowMode.AUX))))
                {           
                    XmlNode xmlRowKFAuxDelegation = xmlData.SelectSingleNode(string.Format("/DelegationData/RowKFAuxDelegation{0}", rowMode.Key.ToString()));
                    if ((xmlRowKFAuxDelegation != null) && (xmlRowKFAuxDelegation.InnerText.Equals("Nothing")))
                    {
                        xmlRowKFAuxDelegation.InnerText = "";
                        string xmlFileFullPath = string.Format("{0}\\{1}", Application.StartupPath, xmlFileName);
                        // The file is saved inside the loop, once for each row that was cleared;
                        // rows already holding other text cause no write.
                        xmlData.Save(xmlFileFullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any element that SaveDelegationXml would write is absent,
        /// checking the same paths in the same order. It returns true when the document is null, so
        /// a null document does not trigger a reset, and the save then skips all writes through its
        /// own null check.
        /// </summary>
        public static bool VerifyXmlData(DelegationManager delegationManager, XmlDocument xmlData, string mePartitionNode, string mePartitionInnerText)
        {
            if (xmlData != null)
            {
                // The extra partition node is checked only when both strings are non-empty, which
                // is the same condition under which SaveDelegationXml writes it.
                if ((mePartitionNode != string.Empty) && (mePartitionInnerText != string.Empty))
                {
                    if (xmlData.SelectSingleNode(string.Format("/DelegationData/{0}", mePartitionNode)) == null)
                    {
                        return false;
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, RowMode> rowMode in delegationManager.RowModes)
                {
                    if (xmlData.SelectSingleNode(string.Format("/DelegationData/RowMode{0}", rowMode.Key.ToString())) == null)
                    {                       
                        return false;
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, KFrameDelegationBus> rowDelegation in delegationManager.RowKFAuxDelgations)
                {
                    if (xmlData.SelectSingleNode(string.Format("/DelegationData/RowKFAuxDelegation{0}", rowDelegation.Key.ToString())) == null)
                    {
                        return false;
                    }
                }

                foreach (KeyValuePair<KSPPanelRow, ShiftState> shiftState in delegationManager.RowShiftStates)
                {
                    if (xmlData.SelectSingleNode(string.Format("/DelegationData/RowShiftState{0}", shiftState.Key.ToString())) == null)
                    {
                        return false;
                    }
                }

                foreach (KeyValuePair<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>> me in delegationManager)
                {
                    Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>> partition = me.Value;
                    string meMainNode = string.Format("/DelegationData/{0}", me.Key);

                    foreach (KeyValuePair<Partition, Dictionary<KSPPanelRow, MEBus>> rows in partition)
                    {
                        if (rows.Key == Partition.Primary)
                        {
                            string meNode = string.Format("{0}/PartitionPrimary", meMainNode);
                            // The default file creates only PartitionPrimaryRow1 to Row3 for each
                            // bank. Any manager row key whose name is not Row1, Row2 or Row3 fails
                            // here and forces a reset on every save.
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                if (xmlData.SelectSingleNode(meRow) == null)
                                {
                                    return false;
                                }
                            }
                        }

                        if (rows.Key == Partition.Secondary)
                        {
                            string meNode = string.Format("{0}/PartitionSecondary", meMainNode);
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                if (xmlData.SelectSingleNode(meRow) == null)
                                {
                                    return false;
                                }
                            }
                        }

                        if (rows.Key == Partition.Both)
                        {
                            string meNode = string.Format("{0}/PartitionBoth", meMainNode);
                            foreach (KeyValuePair<KSPPanelRow, MEBus> buses in rows.Value)
                            {
                                string meRow = string.Format("{0}{1}", meNode, buses.Key);
                                if (xmlData.SelectSingleNode(meRow) == null)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(delegationManager.CurrentME.ToString()))
                {
                    XmlNode xmlLastDelegation = xmlData.SelectSingleNode("/DelegationData/LastDelegation");
                    if (xmlLastDelegation == null)
                    {
                        return false;
                    }
                }

                if (!string.IsNullOrEmpty(delegationManager.CurrentRow.ToString()))
                {
                    XmlNode xmlCurrentRow = xmlData.SelectSingleNode("/DelegationData/CurrentSelectedRow");
                    if (xmlCurrentRow == null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the default layout and writes it over the configuration file. The root
        /// DelegationData holds LastDelegation "ME1" and CurrentSelectedRow "Row1". For every panel
        /// row except one named "None" it holds RowMode "Source", RowAuxDelegation "Nothing",
        /// RowKFAuxDelegation "Nothing" and RowShiftState "First". For every bank it adds an
        /// element named after the bank holding three rows for each partition and
        /// DelegationMEPartitions "Primary".
        /// </summary>
        public static void CreateDefaultxmlConfiguration()
        {
            // Bank enum names become element names, so each must be a valid XML name or
            // CreateElement throws.
            Array meBankEnum = Enum.GetValues(typeof(MEBank));

            XmlDocument newDoc = new XmlDocument();
            XmlNode newNode = newDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            newDoc.AppendChild(newNode);

            XmlNode newRoot = newDoc.CreateElement("DelegationData");
            newDoc.AppendChild(newRoot);

            XmlNode lastDelegation = newDoc.CreateElement("LastDelegation");
            lastDelegation.InnerText = "ME1";
            newRoot.AppendChild(lastDelegation);

            XmlNode currentSelectedRow = newDoc.CreateElement("CurrentSelectedRow");
            currentSelectedRow.AppendChild(newDoc.CreateTextNode("Row1"));
            newRoot.AppendChild(currentSelectedRow);

            // RowMode
            Array rowEnum = Enum.GetValues(typeof(KSPPanelRow));
            foreach (Object row in rowEnum)
            {
                // The "None" row gets no elements; since VerifyXmlData looks up every row key the
                // manager holds, a "None" key there would fail verification.
                if (!row.ToString().Equals("None"))
                {
                    XmlNode newRowMode = newDoc.CreateElement(string.Format("RowMode{0}", row));
                    newRowMode.AppendChild(newDoc.CreateTextNode("Source"));
                    newRoot.AppendChild(newRowMode);
                }
            }

            // Row Delegation
            foreach (Object row in rowEnum)
            {
                if (!row.ToString().Equals("None"))
                {
                    XmlNode newRowAuxDelegation = newDoc.CreateElement(string.Format("RowAuxDelegation{0}", row));
                    newRowAuxDelegation.AppendChild(newDoc.CreateTextNode("Nothing"));
                    newRoot.AppendChild(newRowAuxDelegation);
                }
            }

            // Row KFAux Delegation
            foreach (Object row in rowEnum)
            {
                if (!row.ToString().Equals("None"))
                {
                    XmlNode newRowKFAuxDelegation = newDoc.CreateElement(string.Format("RowKFAuxDelegation{0}", row));
                    newRowKFAuxDelegation.AppendChild(newDoc.CreateTextNode("Nothing"));
                    newRoot.AppendChild(newRowKFAuxDelegation);
                }
            }

            // Row ShiftState
            foreach (Object row in rowEnum)
            {
                if (!row.ToString().Equals("None"))
                {
                    XmlNode newRowShiftState = newDoc.CreateElement(string.Format("RowShiftState{0}", row));
                    newRowShiftState.AppendChild(newDoc.CreateTextNode("First"));
                    newRoot.AppendChild(newRowShiftState);
                }
            }

            // Each bank gets the same contents. Primary and Both default to Key1, A and B for rows
            // 1 to 3, while Secondary defaults to Key3, C and D.
            foreach (Object me in meBankEnum)
            {
               
                XmlNode meDelegated = newDoc.CreateElement(me.ToString());
                newRoot.AppendChild(meDelegated);

                //partition Primary
                XmlNode newPartitionRow = newDoc.CreateElement(string.Format("PartitionPrimaryRow{0}", 1));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("Key1"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionPrimaryRow{0}", 2));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("A"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionPrimaryRow{0}", 3));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("B"));
                meDelegated.AppendChild(newPartitionRow);

                // partition secondary
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionSecondaryRow{0}", 1));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("Key3"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionSecondaryRow{0}", 2));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("C"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionSecondaryRow{0}", 3));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("D"));
                meDelegated.AppendChild(newPartitionRow);

                // partition both
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionBothRow{0}", 1));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("Key1"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionBothRow{0}", 2));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("A"));
                meDelegated.AppendChild(newPartitionRow);
                newPartitionRow = newDoc.CreateElement(string.Format("PartitionBothRow{0}", 3));
                newPartitionRow.AppendChild(newDoc.CreateTextNode("B"));
                meDelegated.AppendChild(newPartitionRow);

                // whether me is full or partition delegation
                XmlNode newMeDelegationFull_Partition = newDoc.CreateElement("DelegationMEPartitions");
                newMeDelegationFull_Partition.AppendChild(newDoc.CreateTextNode("Primary"));
                meDelegated.AppendChild(newMeDelegationFull_Partition);
            }

            // Overwrites any existing file, including one that only failed to load.
            newDoc.Save(string.Format("{0}\\{1}", Application.StartupPath, xmlFileName));
            newDoc = null;
        }
    }
}
