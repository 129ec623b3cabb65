using System;

namespace JalleLix
{
    /// <summary>
    /// Marks a settings field with the settings version it belongs to. Props resets a value that
    /// fails ValidateValue to DefaultValue when the version is not Call.ActualVersion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ValidationAttribute : Attribute
    {
        public ValidationAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; private set; }

        public object DefaultValue { get; set; }

        public bool ValidateValue(object value)
        {
            return value != null;
        }
    }
}
