using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using GUISDK;

namespace GUISDK.Trees
{
    [Obsolete("SecObjectExtensions is deprecated")]
    public static class SecObjectExtensions
    {
        /// <summary>
        /// Метод для получения списка дочерних каналов у reference группы (папки) безопасности
        /// </summary>
        /// <param name="secObject">Ссылка на группу безопасности</param>
        /// <returns>Список дочерних каналов</returns>
        public static List<IChannelDescription> GetAllChildrenChannelDescriptions(this ISecObjectDescription secObject)
        {
            List<IChannelDescription> targetChannels = new List<IChannelDescription>();
            if (secObject == null)
            {
                return targetChannels;
            }

            targetChannels.AddRange(secObject.Channels.Select(channelDescription => channelDescription));

            //рекурсивно ищем вложенные группы
            foreach (ISecObjectDescription childSecObject in secObject.ChildObject)
            {
                targetChannels.AddRange(childSecObject.GetAllChildrenChannelDescriptions());
            }

            return targetChannels;
        }

    }
}
