/*
 * Loads and saves the service settings as XML in the application data folder. ReadXml deserializes
 * the file if it exists, or otherwise writes a file with default values, and then runs
 * ReadConfiguration. ReadConfiguration resets each field that fails its ValidationAttribute and
 * whose attribute version differs from Call.ActualVersion. Every reset and every ValueChanger
 * update rewrites the whole file through CreateXml. The constructor calls ReadXml, so creating a
 * Props reads the disk and throws if the XML is malformed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Security.Principal;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Common;

namespace JalleLix
{
    public class Props
    {
        public ZennovoADCFields Fields = new ZennovoADCFields();
        /// <summary>
        /// Maps the settings type to its file name in the data folder. ReadXml and CreateXml both
        /// look up this same entry.
        /// </summary>
        public static Dictionary<Type, string> FileNames = new Dictionary<Type, string>()
        {
            {typeof(ZennovoADCFields), "settings.xml"}
        };

        public bool Changed = false;
        
        public Props()
        {
            ReadXml();

        }

        public void ReadXml()
        {
            string appPath = Call.GetAppDataPath();

            string settingsFilePath = Path.Combine(appPath, FileNames[typeof(ZennovoADCFields)]);
            if (File.Exists(settingsFilePath))
            {
                // If the file is malformed, Deserialize throws, and the exception is not caught
                // here.
                Fields = XML.Deserialize<ZennovoADCFields>(File.ReadAllText(settingsFilePath));

                ReadConfiguration();

            }
            else
            {
                Fields = new ZennovoADCFields();

                CreateXml();

                ReadConfiguration();
            }
        }

        public void CreateXml()
        {
            string appPath = Call.GetAppDataPath();
            String settingsFilePath = Path.Combine(appPath, FileNames[typeof(ZennovoADCFields)]);

            if (!System.IO.Directory.Exists(appPath))
                System.IO.Directory.CreateDirectory(appPath);

            File.WriteAllText(settingsFilePath, XML.Serialize(Fields));
        }

        /// <summary>
        /// Calls Equals on the new value, so a null value throws. If the value differs, the public
        /// field named fieldName is set by reflection and the file is saved. An unknown field name
        /// gives a null FieldInfo and throws. Returns whether the file was written.
        /// </summary>
        public bool ValueChanger<T>(T currentValue, string fieldName, T value)
        {                
            if (!value.Equals(currentValue))
            {                                     
                FieldInfo field = Fields.GetType().GetField(fieldName);                                                     
                field.SetValue(Fields, value);                
                CreateXml();                                    
                return true;                
            }           
            return false;             
        }

        private void ReadConfiguration()
        {
            // Only public instance fields are visited, because that is what GetFields returns by
            // default.
            foreach (FieldInfo field in this.Fields.GetType().GetFields())
            {
                if (!ValidationProps(field))
                {
                    ChangeDefaultValue(field, this.Fields);
                }
            }
        }

        private bool ValidationProps(FieldInfo field)
        {
            ValidationAttribute dv = (ValidationAttribute)Attribute.GetCustomAttribute(field, typeof(ValidationAttribute));
            // A field without the attribute always passes.
            if (dv == null) return true;
            return dv.ValidateValue(field.GetValue(this.Fields));
        }
        /// <summary>
        /// Runs only for fields that failed validation. It resets the field only when the
        /// attribute's version differs from Call.ActualVersion, so an invalid value with a matching
        /// version is kept. Each reset writes the file at once.
        /// </summary>
        private void ChangeDefaultValue(FieldInfo field, Object ob)
        {
            System.Attribute[] attrArray = Attribute.GetCustomAttributes(field);

            foreach (Attribute attr in attrArray)
            {
                ValidationAttribute dv = attr as ValidationAttribute;


                if (dv == null)
                    continue;

                if (dv.Version != Call.ActualVersion)
                {
                    field.SetValue(ob, dv.DefaultValue);
                    CreateXml();
                }
            }         
        }


    }

    public class ZennovoADCFields
    {
        /// <summary>
        /// The reset path takes the default from ValidationAttribute.DefaultValue, not from this
        /// component-model attribute.
        /// </summary>
        [DefaultValue(20)]
        [ValidationAttribute("23")]
        public int Hour = 20;
        [DefaultValue(30)]
        [ValidationAttribute("23")]
        public int Minut = 30;
        [ValidationAttribute("23")]
        public List<DiskParam> Disks;

    }

    public class DiskParam
    {
        /// <summary>
        /// Used as the root folder of the walk. If it does not exist, that entry is logged and
        /// skipped during the scan.
        /// </summary>
        public string Name; // "E:\\";
        public bool Enable;
    }
}
