using System;

namespace Gardalor.Util
{
    /// <summary>
    /// Range of integer values a setting accepts.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class IntRange
    {
    }
}
