using System;

namespace Gardalor.Events
{
    /// <summary>
    /// Name under which the host shows an event type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EventLocalizedNameAttribute : Attribute
    {
        public EventLocalizedNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Places an event type in the host's event tree.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EventTreePathAttribute : Attribute
    {
        public EventTreePathAttribute(params string[] path)
        {
        }
    }

    /// <summary>
    /// Marks an event type that the host stores, under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EventSaveableAttribute : Attribute
    {
        public EventSaveableAttribute(EventSaveMode saveMode, string name, EventGenerationFrequency frequency)
        {
        }
    }

    public enum EventSaveMode
    {
        Both
    }

    public enum EventGenerationFrequency
    {
        High
    }

    /// <summary>
    /// Marks an event field that is stored and usable in scenario conditions, at the given index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EventFieldSaveableOrScenariesUsableAttribute : Attribute
    {
        public EventFieldSaveableOrScenariesUsableAttribute(int index, bool isUsable)
        {
        }
    }

    /// <summary>
    /// Name under which the host shows an event field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EventFieldLocalizedNameAttribute : Attribute
    {
        public EventFieldLocalizedNameAttribute(string name)
        {
        }
    }

    /// <summary>
    /// Text that describes an event.
    /// </summary>
    public class EventTextDescription
    {
        public EventTextDescription(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>
    /// Handed in by the host to RawEvent.GetDescription.
    /// </summary>
    public interface IToStringConverter
    {
    }
}
