using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using WddFileConverter.FormatPanels;

namespace WddFileConverter
{
    public partial class WddFileConverter
    {
        /// <summary>
        /// BinaryFormatter stores these fields by name, so renaming or retyping one makes older
        /// settings files fail to load, and the form then starts with defaults.
        /// </summary>
        [Serializable]
        internal class UISettings
        {
            internal string m_InputFilePath = string.Empty;
            internal string m_OutputFilePath = string.Empty;
            internal FileFormat m_SelectedFileFormat;
            internal bool m_OverwriteOutputFile;
        }

        /// <summary>
        /// Lets the settings file name only this program's own types and the panels' list of
        /// response directions, so that loading it builds no other object.
        /// </summary>
        internal class UISettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Assembly program = typeof(UISettings).Assembly;
                // A type name is resolved only when its assembly matches this program's own. Any
                // other assembly leaves null here.
                Type type = new AssemblyName(assemblyName).Name == program.GetName().Name ? program.GetType(typeName) : null;
                if (type == null && typeName == typeof(List<ResponseDirection>).FullName)
                    type = typeof(List<ResponseDirection>);
                if (type == null)
                    throw new SerializationException("The settings file holds an unexpected type: " + typeName);
                return type;
            }
        }
    }
}
