/*
 * Marks a class with the name under which its settings are stored; AttributeUsage allows it on
 * classes only, once per class.
 */
using System;

namespace Cognex.Telvaren.Services
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TelvarenSettingsStorageNameAttribute : Attribute
    {
        private readonly string _settingsName;

        public string SettingsName
        {
            get { return _settingsName; }
        }

        public TelvarenSettingsStorageNameAttribute(string settingsName)
        {
            _settingsName = settingsName;
        }
    }
}
