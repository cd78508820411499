/*
 * Key handlers held as settable EventHandler properties, so assigning one replaces any previous
 * handler.
 */
using System;

namespace Gardalor.GUI
{
    public interface IKeyboardListener
    {
        EventHandler KeyDown { get; set; }
        EventHandler KeyUp { get; set; }
    }
}
