namespace Gardalor.NewArchive
{
    /// <summary>
    /// Archive a search runs in; Undefined is what an older payload without the field holds.
    /// </summary>
    public enum ArchiveTypes
    {
        Undefined = 0,
        Main
    }

    /// <summary>
    /// How the event type and category filters are combined.
    /// </summary>
    public enum ComparisonType
    {
        And
    }
}
