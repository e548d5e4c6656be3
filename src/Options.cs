using System;
using System.IO;
using System.Xml;

namespace Bravalio.OL
{
    /// <summary>
    /// Wraps a small XML file under StaticData.AppDataProgram holding one root "Options" element
    /// whose children are single settings, each read and written by element name.
    /// </summary>
    class Options
    {
        string _OptionsFile = "Options.xml";
        XmlTextWriter xmlwriter;

        XmlDocument _Options = new XmlDocument();

        public Options()
        {
            // The file is created with an empty root only when missing, so Load below always has a
            // document element to append settings to.
            if (!File.Exists(StaticData.AppDataProgram + "\\" + _OptionsFile))
            {
                xmlwriter = new XmlTextWriter(StaticData.AppDataProgram + "\\" + _OptionsFile, null);
                xmlwriter.WriteStartDocument();
                xmlwriter.WriteComment("Options for moreRemind - Created: " + DateTime.Now.ToString("F"));
                xmlwriter.WriteStartElement("Options");
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndDocument();
                xmlwriter.Close();
            }
            _Options.Load(StaticData.AppDataProgram + "\\" + _OptionsFile);
        }
        /// <summary>
        /// Get / set number of days back to show items
        /// </summary>
        public Int64 DaysBackwards
        {
            get
            {
                // Indexing an empty XmlNodeList yields null rather than throwing, so a missing
                // setting reaches the -1 branch; a present but non-numeric value makes Int64.Parse
                // throw.
                XmlNode node = this.GetNodes(null, "DaysBackwards")[0];
                if (node != null)
                    return Int64.Parse(node.InnerText);
                else
                    return -1;
            }
            set
            {
                // Only the first matching element is updated; the setter saves the file itself
                // only when it has to add the element, so callers must call Save after changing an
                // existing value.
                XmlNodeList nl = this.GetNodes(null, "DaysBackwards");
                if (nl.Count != 0) nl[0].InnerText = value.ToString();
                else this.AddChild(null, "DaysBackwards", value.ToString());
            }
        }
        /// <summary>
        /// Get / set number of days forwardt to show items
        /// </summary>
        public Int64 DaysForward
        {
            get
            {
                XmlNode node = this.GetNodes(null, "DaysForward")[0];
                if (node != null)
                    return Int64.Parse(node.InnerText);
                else
                    return -1;
            }
            set
            {
                XmlNodeList nl = this.GetNodes(null, "DaysForward");
                if (nl.Count != 0) nl[0].InnerText = value.ToString();
                else this.AddChild(null, "DaysForward", value.ToString());
            }
        }
        /// <summary>
        /// Get all nodes in XML doc with specific tag name
        /// </summary>
        /// <param name="Parent">subtree to parse, if null whole document</param>
        /// <param name="ChildName">Child to search for: works with or whithout XPath</param>
        /// <returns>XmlNodeSet</returns>
        internal XmlNodeList GetNodes(XmlNode Parent, string ChildName)
        {
            // With no parent the search covers the whole document by tag name, so an element of
            // that name nested anywhere is found; with a parent, ChildName is taken as an XPath
            // expression.
            if (Parent == null)
                return _Options.GetElementsByTagName(ChildName);
            else
                return Parent.SelectNodes(ChildName);
        }
        /// <summary>
        /// Add child node
        /// </summary>
        /// <param name="Parent">Parent node, add to document element if null</param>
        /// <param name="ChildName">name of new child</param>
        /// <param name="ChildValue">Value of new child</param>
        internal void AddChild(XmlNode Parent, string ChildName, string ChildValue)
        {
            if (Parent == null)
                Parent = _Options.DocumentElement;
            XmlNode node = _Options.CreateElement(ChildName);
            node.InnerText = ChildValue;
            Parent.AppendChild(node);
            // Every added child is written to disk at once.
            this.Save();
        }

        /// <summary>
        /// saves control file
        /// </summary>
        public void Save()
        {
            _Options.Save(StaticData.AppDataProgram + "\\" + _OptionsFile);
        }
        /// <summary>
        /// record to store forum information in options file
        /// </summary>
        internal struct ForumInOptions
        {
            internal string ID;
            internal string LastPost;
            internal string SearchCritera;
        }
    }
}
