// Stand-in for the outside library Genesis.Localization, which no package registry serves. Written from its
// callers in this project alone (the Localization Viewer, the tray program and the En/Ru packages), with only
// the members they call.
//
// Layout it reads: BasePath holds one folder a localization, named by its culture ("en", "ru"). Each folder
// holds package.txt and the package library. The first line of package.txt is "<display name>;<package type>",
// and the library is "<package type>.dll" (En.Package.dll holds the class En.Package). Every other line is
// "key=value"; a key of digits only is an int key. A value with plural forms holds them separated by '|',
// each with {0} for the number.
//
// A [LocalizableClass] without a key reads the full name of the object's class (on a class, its own or
// inherited) or the full name of the class that declares the field, a dot and the field's name (on a field);
// without a property it sets Text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Genesis.Localization.Mappings;

namespace Genesis.Localization
{
    public class LocalizationException : Exception
    {
        public LocalizationException(string message) : base(message)
        {
        }
    }

    public class LocalizationInfo
    {
        public string Name { get; internal set; }
        public string Culture { get; internal set; }
        public Image Flag { get; internal set; }
    }

    public class LocalizationDescriptor
    {
        internal string DataFile;
        internal string PackageType;
        internal string Library;

        public LocalizationInfo Info { get; internal set; }

        public bool IsPackageLibraryExists
        {
            get { return File.Exists(Library); }
        }
    }

    public class LocalizationManager
    {
        const string DATA_FILE = "package.txt";

        List<LocalizationDescriptor> localizations = new List<LocalizationDescriptor>();

        public string BasePath { get; set; }

        public IEnumerable<LocalizationDescriptor> Localizations
        {
            get { return localizations; }
        }

        public void Initialize()
        {
            localizations.Clear();
        }

        public void DetectAllLocalizations()
        {
            localizations.Clear();
            if (Directory.Exists(BasePath))
            {
                foreach (string dir in Directory.GetDirectories(BasePath).OrderBy(d => d))
                {
                    string data = Path.Combine(dir, DATA_FILE);
                    if (!File.Exists(data))
                        continue;
                    string[] header = File.ReadLines(data, Encoding.UTF8).First().Split(';');
                    var desc = new LocalizationDescriptor();
                    desc.DataFile = data;
                    desc.PackageType = header[1].Trim();
                    desc.Library = Path.Combine(dir, desc.PackageType + ".dll");
                    desc.Info = new LocalizationInfo { Name = header[0].Trim(), Culture = Path.GetFileName(dir) };
                    localizations.Add(desc);
                }
            }
            if (localizations.Count == 0)
                throw new LocalizationException("No localizations found in " + BasePath);
        }

        /// <summary>
        /// Returns a new package filled from the localization's data, or null when there is no such
        /// localization or its library is missing or holds no package.
        /// </summary>
        public LocalizationPackage Load(string culture)
        {
            var desc = localizations.FirstOrDefault(d =>
                string.Equals(d.Info.Culture, culture, StringComparison.InvariantCultureIgnoreCase));
            if (desc == null || !desc.IsPackageLibraryExists)
                return null;

            var package = Assembly.LoadFrom(desc.Library).CreateInstance(desc.PackageType) as LocalizationPackage;
            if (package == null)
                return null;

            package.Descriptor = desc;
            foreach (string line in File.ReadLines(desc.DataFile, Encoding.UTF8).Skip(1))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                string key = line.Substring(0, eq);
                int number;
                if (key.All(char.IsDigit) && int.TryParse(key, out number))
                    package.Hash[number] = line.Substring(eq + 1);
                else
                    package.Hash[key] = line.Substring(eq + 1);
            }
            return package;
        }
    }

    public abstract class LocalizationPackage
    {
        internal LocalizationDescriptor Descriptor;

        /// <summary>What a missing key gives; the mapper sets its own NullValue here.</summary>
        internal string NullValue;

        public Hashtable Hash { get; } = new Hashtable();

        protected abstract object Plural(int count, params object[] forms);

        public string this[string key]
        {
            get { return Hash.ContainsKey(key) ? Hash[key] as string : NullValue; }
            set { Hash[key] = value; }
        }

        public string this[int key]
        {
            get { return Hash.ContainsKey(key) ? Hash[key] as string : NullValue; }
            set { Hash[key] = value; }
        }

        /// <summary>The plural form of the value that fits number, with the number in it.</summary>
        public string this[string key, int number]
        {
            get
            {
                if (!Hash.ContainsKey(key))
                    return NullValue;
                object form = Plural(number, this[key].Split('|'));
                return string.Format(form as string, number);
            }
        }

        public void Save()
        {
            var lines = new List<string>();
            lines.Add(Descriptor.Info.Name + ";" + Descriptor.PackageType);
            foreach (DictionaryEntry item in Hash.Cast<DictionaryEntry>().OrderBy(x => x.Key.ToString(), StringComparer.Ordinal))
                lines.Add(item.Key + "=" + item.Value);
            File.WriteAllLines(Descriptor.DataFile, lines, new UTF8Encoding(false));
        }
    }

    public class LocalizationMapper
    {
        LocalizationPackage current;

        public string NullValue { get; set; }

        public LocalizationPackage Current
        {
            get { return current; }
            set
            {
                current = value;
                if (current != null)
                    current.NullValue = NullValue;
            }
        }

        /// <summary>
        /// Sets the property named by each [LocalizableClass] of the target's class and of its fields
        /// from Current, or to NullValue where Current lacks the key.
        /// </summary>
        public void Localize(object target)
        {
            Type type = target.GetType();
            foreach (LocalizableClassAttribute attr in type.GetCustomAttributes(typeof(LocalizableClassAttribute), true))
                Apply(target, attr, type.FullName);

            for (Type declaring = type; declaring != null; declaring = declaring.BaseType)
            {
                foreach (FieldInfo field in declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(target);
                    foreach (LocalizableClassAttribute attr in field.GetCustomAttributes(typeof(LocalizableClassAttribute), false))
                    {
                        if (value != null)
                            Apply(value, attr, declaring.FullName + "." + field.Name);
                    }
                }
            }
        }

        void Apply(object target, LocalizableClassAttribute attr, string defaultKey)
        {
            PropertyInfo property = target.GetType().GetProperty(attr.Property ?? "Text");
            if (property != null)
                property.SetValue(target, Current[attr.Key ?? defaultKey], null);
        }
    }
}

namespace Genesis.Localization.Mappings
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class LocalizableClassAttribute : Attribute
    {
        public LocalizableClassAttribute()
        {
        }

        public LocalizableClassAttribute(string property, string key)
        {
            Property = property;
            Key = key;
        }

        public string Property { get; private set; }

        public string Key { get; private set; }
    }
}
