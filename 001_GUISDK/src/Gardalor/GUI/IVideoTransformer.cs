/*
 * Declares a per-frame video transform that can be switched on or off, writes into a second image
 * and signals parameter changes.
 */
using System;
using Gardalor;
using Gardalor.GUI;

namespace Gardalor.GUI
{
    public interface IVideoTransformer
    {
        event EventHandler TransformationParamsChanged;

        bool IsEnabled { get; }

        VideoTransformerResult TransformFrame(IReferencedImage originalImage, IReferencedImage transformImage);
    }
}
