/*
 * Contract for a provider that fetches camera field-of-view pictures for channels, plus its
 * optional settings editor. GetPicturesAsync delivers each GotPictureResult through the callback
 * rather than as a return value. The same requestId Guid is later passed to StopGetPictures to
 * stop that request, and HasSettingsEditor pairs with CreateSettingsEditor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.Plans.Plan.CameraFieldOfViewPictureProviders;

namespace Gardalor.Plans
{
    public interface ICameraFieldOfViewPictureProvider
    {
        Guid ProviderId { get; }
        string Name { get; }

        ICameraFieldOfViewPictureSettingsEditor CreateSettingsEditor();

        void GetPicturesAsync(GetFieldOfViewParams getPictureParameters, Action<GotPictureResult> gotBitmapCallback, Guid requestId, IEnumerable<IChannelDescription> channelIds);
        void StopGetPictures(Guid requestId);
        bool IsPresentedOnChannel(IChannelDescription channelId);

        bool HasSettingsEditor { get; }
    }

    public interface ICameraFieldOfViewPictureSettingsEditor
    {
        FrameworkElement SettingsControl { get; }

        GetFieldOfViewParams CurrentSettings { get; }
    }
}
