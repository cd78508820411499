/*
 * Disposable content whose TryClose returns a bool and which raises Closed.
 */
using System;
using System.Windows;

namespace GUISDK
{
    public interface ICloseableContent : IDisposable, IFrameworkInputElement
    {
        event Action Closed;
        bool TryClose();
    }
}
