// Stand-in for the Input System attributes the scripts apply (layout and display metadata only;
// nothing reads them).
using System;

namespace UnityEngine.InputSystem.Layouts
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class InputControlLayoutAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class InputControlAttribute : PropertyAttribute
    {
        public string layout { get; set; }
    }
}

namespace UnityEngine.InputSystem.Utilities
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisplayStringFormatAttribute : Attribute
    {
        public DisplayStringFormatAttribute(string formatString) { this.formatString = formatString; }

        public string formatString { get; }
    }
}
