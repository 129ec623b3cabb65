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
        public static Dictionary<Type, string> txtNaming = new Dictionary<Type, string>()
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
            string info = Call.GetAppDataPath();

            string settingsFilePath = Path.Combine(info, txtNaming[typeof(ZennovoADCFields)]);
            if (File.Exists(settingsFilePath))
            {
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
            String _tmpSettingsPath = Path.Combine(appPath, txtNaming[typeof(ZennovoADCFields)]);

            bool exists = System.IO.Directory.Exists(appPath);
            if (!exists)
                System.IO.Directory.CreateDirectory(appPath);

            File.WriteAllText(_tmpSettingsPath, XML.Serialize(Fields));
        }

        public bool ValueChanger<T>(T this_property, string title, T value)
        {                
            if (!value.Equals(this_property))
            {                                     
                FieldInfo field = Fields.GetType().GetField(title);                                                     
                field.SetValue(Fields, value);                
                CreateXml();                                    
                return true;                
            }           
            return false;             
        }

        private void ReadConfiguration()
        {
            foreach (FieldInfo prop in this.Fields.GetType().GetFields())
            {
                if (!ValidationProps(prop))
                {
                    ChangeDefaultValue(prop, this.Fields);
                }
            }
        }

        private bool ValidationProps(FieldInfo prop)
        {
            ValidationAttribute dv = (ValidationAttribute)Attribute.GetCustomAttribute(prop, typeof(ValidationAttribute));
            if (dv == null) return true;
            return dv.ValidateValue(prop.GetValue(this.Fields));
        }
        private void ChangeDefaultValue(FieldInfo prop, Object ob)
        {
            System.Attribute[] attrArray = Attribute.GetCustomAttributes(prop);

            foreach (Attribute attr in attrArray)
            {
                ValidationAttribute dv = attr as ValidationAttribute;


                if (dv == null)
                    continue;

                if (dv.Version != Call.ActualVersion)
                {
                    prop.SetValue(ob, dv.DefaultValue);
                    CreateXml();
                }
            }         
        }


    }

    public class ZennovoADCFields
    {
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
        public string Name; // "E:\\";
        public bool Enable;
    }
}
