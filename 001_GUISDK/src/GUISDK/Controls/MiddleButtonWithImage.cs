/*
 * Defines a WPF button that exposes a vector geometry and a caption as dependency properties, so a
 * theme style can bind them in its template. Apart from registering these two properties and
 * pointing its default style key at its own type, it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GUISDK.Controls
{
    /// <summary>Кнопка с изображением и текстом.</summary>
    public class MiddleButtonWithImage : Button
    {
        /// <summary>Its default style, with the image and the text, is in Themes/Generic.xaml.</summary>
        static MiddleButtonWithImage()
        {
            // Without this override the control would use the plain Button style, and nothing
            // would display the image and text properties.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MiddleButtonWithImage), new FrameworkPropertyMetadata(typeof(MiddleButtonWithImage)));
        }

        #region Переменные экземпляра

        #region Public

        /// <summary>Путь к изображению</summary>
        public PathGeometry PathImage
        {
            // Reads through the dependency property system, so it returns values from styles,
            // bindings or animations. It is null until something sets it.
            get { return (PathGeometry)GetValue(PathImageProperty); }
            set { SetValue(PathImageProperty, value); }
        }

        /// <summary>
        /// Текст кнопки
        /// </summary>
        public string Text
        {
            get
            {
                // The as cast turns a value that is not a string into null instead of throwing.
                // With nothing set, it returns the registered default, an empty string.
                return GetValue(TextProperty) as string;
            }
            set
            {
                // Goes through SetValue so that bindings and template triggers see the change.
                SetValue(TextProperty, value);
            }
        }
        #endregion

        #endregion

        #region Переменные класса

        #region Public

        /// <summary>Путь к изображению</summary>
        public static readonly DependencyProperty PathImageProperty = DependencyProperty.Register("PathImage",
                                                                    typeof(PathGeometry),
                                                                    typeof(MiddleButtonWithImage),
                                                                    new FrameworkPropertyMetadata
                                                                    (
                                                                     default(PathGeometry)
                                                                     ));

        /// <summary>
        /// Текст кнопки
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
                                                                    typeof(string),
                                                                    typeof(MiddleButtonWithImage),
                                                                    new FrameworkPropertyMetadata
                                                                    (
                                                                     ""
                                                                     ));
        #endregion

        #endregion
    }
}
