using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GUISDK.Helpers
{
    /// <summary>Класс для связи данных с RichTextBox
    /// </summary>
    public class RichTextBoxHelper : DependencyObject
    {
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.RegisterAttached("DataSource", typeof(object), typeof(RichTextBoxHelper),
                                                new PropertyMetadata(DataSourcePropertyChangedCallback));

        public static readonly DependencyProperty DataFormatProperty =
            DependencyProperty.RegisterAttached("DataFormat", typeof(RichTextBoxDataFormat), typeof(RichTextBoxHelper), new PropertyMetadata());

        public static object GetDataSource(DependencyObject obj)
        {
            return obj.GetValue(DataSourceProperty);
        }

        public static void SetDataSource(DependencyObject obj, object value)
        {
            obj.SetValue(DataSourceProperty, value);
        }

        public static RichTextBoxDataFormat GetDataFormat(DependencyObject obj)
        {
            return (RichTextBoxDataFormat)obj.GetValue(DataFormatProperty);
        }

        public static void SetDataFormat(DependencyObject obj, RichTextBoxDataFormat value)
        {
            obj.SetValue(DataFormatProperty, value);
        }

        /// <summary>
        /// Both the cast to RichTextBox and the casts of the source throw if the types do not match
        /// the chosen format.
        /// </summary>
        private static void DataSourcePropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            RichTextBox richTextBox = (RichTextBox)obj;
            // DataFormat is read at the moment DataSource changes, so it must be set before, or
            // together with, the source; changing the format alone does nothing.
            var dataSource = GetDataSource(richTextBox);
            var dataFormat = GetDataFormat(richTextBox);

            if (dataFormat == RichTextBoxDataFormat.Rtf)
            {
                // The stream is neither rewound nor disposed here, so the caller owns it and its
                // position.
                Stream stream = (Stream)dataSource;
                // Replaces the whole document, as the Paragraph format does; a null source empties
                // it.
                richTextBox.Document = new FlowDocument();
                if (stream != null)
                {
                    richTextBox.Selection.Load(stream, DataFormats.Rtf);
                }
            }
            else if (dataFormat == RichTextBoxDataFormat.Paragraph)
            {
                var paragraph = (Paragraph)dataSource;
                // Replaces the whole document; a Paragraph already inside another document cannot
                // be added here, and a null source empties it.
                richTextBox.Document = paragraph != null ? new FlowDocument(paragraph) : new FlowDocument();
            }
        }
    }

    /// <summary>
    /// Формат данных для текста внутри RichTextBox
    /// </summary>
    public enum RichTextBoxDataFormat
    {
        Rtf,
        Paragraph
    }
}
