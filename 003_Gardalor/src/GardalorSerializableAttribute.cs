using System;

/// <summary>
/// Marks a type whose instances the host serializes. It carries no data; it stands beside
/// [Serializable] in the global namespace so that core and plug-in types can use it without a using.
/// </summary>
public class GardalorSerializableAttribute : Attribute
{
}
