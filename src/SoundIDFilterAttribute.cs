using System;

/// <summary>
/// Marks a string field that holds an ID of the UI sound table.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class SoundIDFilterAttribute : Attribute
{
}
