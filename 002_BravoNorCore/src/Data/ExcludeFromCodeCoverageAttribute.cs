using System;

namespace BravoNor.Core.Data
{
    // The data configs mark classes and enums alike, which the framework's attribute does not allow.
    [AttributeUsage(AttributeTargets.All)]
    public class ExcludeFromCodeCoverageAttribute : Attribute
    {
    }
}
