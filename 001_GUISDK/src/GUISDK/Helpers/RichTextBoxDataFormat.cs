namespace GUISDK.Helpers
{
    /// <summary>
    /// Rtf is 0, so it is the default format.
    /// </summary>
    public enum RichTextBoxDataFormat{Rtf, Paragraph}
}
