/*
 * Converts objects to and from XML with XmlSerializer, through either a file path or a string.
 * Serialize uses the object's runtime type, so a file loads back only with that same type.
 * Deserialize returns null for a missing file, which settings loading treats as nothing saved.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace TaskbarDock.API
{
    internal class ObjectSerializer
    {
        public static void Serialize(object obj, string path)
        {
            // StreamWriter overwrites any existing file at path and writes UTF-8.
            using (TextWriter writer = new StreamWriter(path))
            {
                XmlSerializer strSzer = new XmlSerializer(obj.GetType());
                strSzer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// The UTF-8 decode may keep a leading BOM character in the returned string.
        /// </summary>
        public static string SeralizeToString(object obj)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, obj);
            return new UTF8Encoding().GetString(memoryStream.ToArray());
        }

        public static object Deserialize(Type type, string path)
        {
            if (!File.Exists(path))
                return null;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            return Deserialize(type, xmlDoc);
        }

        public static object Deserialize(Type type, XmlDocument xmlDoc)
        {
            object obj;
            // Reading from the document element starts at the root element, skipping the
            // declaration and anything before the root.
            using (XmlNodeReader reader = new XmlNodeReader(xmlDoc.DocumentElement))
            {
                XmlSerializer ser = new XmlSerializer(type);
                obj = ser.Deserialize(reader);
            }
            return obj;
        }

        public static object DeserializeFromString(Type type, string xml)
        {
            int start = xml.IndexOf("<");
            if (start > 0)
                xml = xml.Substring(start);

            object obj;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            using (XmlNodeReader reader = new XmlNodeReader(xmlDoc.DocumentElement))
            {
                XmlSerializer ser = new XmlSerializer(type);
                obj = ser.Deserialize(reader);
            }

            return obj;
        }

    }

}
