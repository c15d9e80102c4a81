using System;

namespace TimeLogger.Wpf.Client.Annotations
{
    /// <summary>
    /// Marks a value that is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
