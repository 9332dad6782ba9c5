// Stand-in for Mono.Android's Java.Lang.Object and Java.Interop.ExportFieldAttribute.
using System;

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.Interop
{
    /// <summary>
    /// This only marks the method that Intent.GetParcelableExtra invokes; Mono.Android also
    /// generates a Java static field from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute(string name) { Name = name; }

        public string Name { get; }
    }
}
