/*
 * Immutable result of one frame transform, holding a single flag that only the constructor sets.
 */
using GUISDK;
using GUISDK.Helpers;

using System.Windows;
using System.Windows.Media.Animation;
using GUISDK.Controls;
using Gardalor;

namespace Gardalor.GUI
{
    public struct VideoTransformerResult
    {
        public readonly bool WasTransfromed;

        public VideoTransformerResult(bool wasTransfromed)
        {
            WasTransfromed = wasTransfromed;
        }
    }
}
