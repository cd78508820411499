using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI
{
    /// <summary>
    /// Archive viewer returned by ISdkGuiFabric.CreateArchiveViewer. It is IDisposable, so whoever
    /// holds it must dispose it.
    /// </summary>
    public interface IPluginArchiveViewer : IDisposable
    {
        /// <summary>
        /// не должно происходить больше закрытий
        /// вызываться после метода Dispose
        /// </summary>
        event Action DossierClosing;

        /// <summary>
        /// Unlike IPluginRtViewer, GoToChannel here also takes a time to find.
        /// </summary>
        Guid ChannelId { get; }

        /// <summary>
        /// контекстное меню, которое появляется по нажатию правой кнопки мыши
        /// </summary>
        bool IsContextMenuEnabled { get; set; }
        List<MenuAction> ContextMenuActions { get; set; }

        /// <summary>
        /// Устанавливает режим отображения в текущей пропорции - показать кадр целиком
        /// </summary>
        void SetUniformDisplayMode();
        /// <summary>
        /// use only if viewer in dossier
        /// </summary>
        void GoToChannel(Guid newChannelId, DateTime findTime);
        /// <summary>
        /// Поиск первого доступного несжатого кадра, начиная с текущего времени и в обе стороны. 
        /// Если ничего не найдено вовзращает null
        /// </summary>
        ImageData FindCurrentOriginalFrame();
        /// <summary>
        /// Поиск первого доступного кадра начиная с указанного времени и в обе стороны.
        /// </summary>
        void MoveToNearestVideoFrame(DateTime findTime);

        /// <summary>
        /// Активирует визуализацию события, как только найдет нужный кадр
        /// </summary>
        void VisualizeEventAfterFrameCame(Guid eventTypeId, DateTime eventTime);
        /// <summary>
        /// Overload that takes the whole RawEvent instead of an event type id and a time.
        /// </summary>
        void VisualizeEventAfterFrameCame(RawEvent ev);

        /// <summary>
        /// Меняет поворот канала
        /// </summary>
        void ChangeRotation(RotationModes rotationMode);

        /// <summary>
        /// Подсвечивает выделенные объекты
        /// </summary>
        void ShowSelectedElements(bool isHighLighted);

        /// <summary>
        /// Выполняет визуализацию в настоящий момент
        /// </summary>
        void VisualizeEventImmidiate(Guid eventTypeId, DateTime eventTime);
        /// <summary>
        /// Overload of VisualizeEventImmidiate that takes the whole RawEvent.
        /// </summary>
        void VisualizeEventImmidiate(RawEvent ev);
        bool IsNeedVisualizeEvent(DateTime eventTime);

        void ClearViewer();
    }

}
