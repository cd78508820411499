using System.Windows.Media;
using GUISDK.Themes;

namespace GUISDK.Trees
{
    /// <summary>
    /// Ресурсы для древовидного списка каналов
    /// </summary>
    internal static class ChannelsTreeResources
    {
        /// <summary>
        /// Получить ресурсы для иконки объектов
        /// </summary>
        /// <returns>Ресурсы для иконки объектов</returns>
        public static PathGeometry GetObjectIcon()
        {
            // If the name is not found in the dictionary, the node gets whatever the lookup
            // returns for a missing name.
            return PathIconDictionary.GetTemplateByName("HomeMini24Px");
        }

        /// <summary>
        /// Получить ресурсы для иконки обычных каналов
        /// </summary>
        /// <returns>Ресурсы для иконки обычных каналов</returns>
        public static PathGeometry GetChannelIcon()
        {
            return PathIconDictionary.GetTemplateByName("CameraMini24Px");
        }

        /// <summary>
        /// Получить ресурсы для иконки отключенных каналов
        /// </summary>
        /// <returns>Ресурсы для иконки отключенных каналов</returns>
        public static PathGeometry GetDisabledChannelIcon()
        {
            return PathIconDictionary.GetTemplateByName("DisabledCamera24Px");
        }

        /// <summary>
        /// Получить ресурсы для базового цвета
        /// </summary>
        /// <returns>Ресурсы для базового цвета</returns>
        public static SolidColorBrush GetBasicForeground()
        {
            return StyleDictionary.DarkGrayBrush;
        }

        /// <summary>
        /// Получить ресурсы для цвета выделенного ресурса
        /// </summary>
        /// <returns>Ресурсы для цвета выделенного ресурса</returns>
        public static SolidColorBrush GetSelectedForeground()
        {
            return StyleDictionary.OrangeBrush;
        }
    }
}
