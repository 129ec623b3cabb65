/*
 * Wraps XmlSerializer so settings objects can be saved and loaded as typed XML. It also offers a
 * plain string search that returns the text between an element's first opening tag and first
 * closing tag, without parsing the XML.
 */
using System;
using System.Net.Sockets;
using System.IO;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Xml;
using JalleLix;

namespace Common
{
    public class XML
    {

        public static T Deserialize<T>(string text)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set. Input that carries a DOCTYPE therefore
            // throws, instead of expanding entities or loading external resources.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;

            using (StringReader reader = new StringReader(text))
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                return (T)serializer.Deserialize(xmlReader);
            }
        }

        public static string Serialize<T>(T obj)
        {
            using (StringWriter textWriter = new StringWriter())
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                xmlSerializer.Serialize(textWriter, obj);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Only exact tags without attributes match. For example,
        /// "&lt;a&gt;&lt;b&gt;5&lt;/b&gt;&lt;/a&gt;" with inField "b" finds the start at 3, so the
        /// content begins at 6; the end tag is at 7, so the result is "5". Returns null when either
        /// tag is missing or the closing tag comes before the opening one. Returns "" only when an
        /// exception is caught and logged.
        /// </summary>
        public static string GetValueFromNode(string inString, string inField)
        {
            string resultValue = "";

            try
            {
                string start_tag = "<" + inField + ">";
                string end_tag = "</" + inField + ">";
                int start_index = inString.IndexOf(start_tag);
                int end_index = inString.IndexOf(end_tag);

                if (start_index >= 0 && end_index > start_index)
                {
                    resultValue = inString.Substring(start_index + start_tag.Length, end_index - (start_index + start_tag.Length));
                }
                else
                {
                    resultValue = null;
                }
            }
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send(ec.Message);
            }
            return resultValue;
        }

    }
}
