using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace JalleLix
{
    public class adcFileInfo
    {
        public string FileName;
        public Int64 Size;
        public DateTime Date;

        public Boolean Checked;
    }

    public class DiskParam
    {
        public string Name { get; set; }
        public bool Enable { get; set; }
    }

    /// <summary>
    /// XmlSerializer writes only public fields and properties and needs the parameterless
    /// constructor, so renaming members changes the XML element names. The root and the defaults
    /// are the service's (ZennovoADCFields), which reads this file.
    /// </summary>
    [XmlRoot("ZennovoADCFields")]
    public class PropsFields
    {
        public int Hour = 20;
        public int Minut = 30;
        public List<DiskParam> Disks = new List<DiskParam>();
    }

    public class Props
    {
        public PropsFields Fields;

        /// <summary>
        /// Defaults stay in place when no settings file exists: 20:30 with no disks.
        /// </summary>
        public Props()
        {
            Fields = new PropsFields();
        }

        public void WriteXml()
        {
            // The service's settings file, in its data folder.
            string path = Path.Combine(Call.GetAppDataPath(), "settings.xml");

            XmlSerializer serializer =
                new XmlSerializer(typeof(PropsFields));

            TextWriter writer = new StreamWriter(path);

            serializer.Serialize(writer, this.Fields);
            writer.Close();
        }

        public void ReadXml()
        {
            string path = Path.Combine(Call.GetAppDataPath(), "settings.xml");
            // With no file, Fields keeps its current values.
            if (File.Exists(path))
            {
                XmlSerializer deserializer =
                    new XmlSerializer(typeof(PropsFields));

                using (TextReader reader = new StreamReader(path))
                {
                    Fields = deserializer.Deserialize(reader) as PropsFields;
                }
            }
        }
    }
}
