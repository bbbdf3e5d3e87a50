using System;

/// <summary>
/// Marks a field that is shown for inspection only and set by code.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ReadOnlyAttribute : Attribute
{
}
