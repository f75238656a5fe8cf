using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace SpriteReader
{
    /// <summary>
    /// An Apple property list (XML) read into a dictionary: dict gives a PList, string a string,
    /// true/false a bool, integer an int, real a float and array a List&lt;object&gt;.
    /// </summary>
    public class PList : Dictionary<string, object>
    {
        /// <summary>Reads the plist file of that name from the Assets folder beside the program.</summary>
        public void Load(string file)
        {
            Clear();
            XmlReaderSettings settings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore };
            using (FileStream stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", file)))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                ReadDict(this, XDocument.Load(reader).Root.Element("dict"));
            }
        }

        private static void ReadDict(PList dict, XElement element)
        {
            string key = null;
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName == "key")
                {
                    key = child.Value;
                }
                else
                {
                    dict[key] = ReadValue(child);
                }
            }
        }

        private static object ReadValue(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "dict":
                    PList dict = new PList();
                    ReadDict(dict, element);
                    return dict;
                case "array":
                    List<object> list = new List<object>();
                    foreach (XElement child in element.Elements())
                    {
                        list.Add(ReadValue(child));
                    }
                    return list;
                case "true":
                    return true;
                case "false":
                    return false;
                case "integer":
                    return int.Parse(element.Value, CultureInfo.InvariantCulture);
                case "real":
                    return float.Parse(element.Value, CultureInfo.InvariantCulture);
                default:
                    return element.Value;
            }
        }
    }
}
