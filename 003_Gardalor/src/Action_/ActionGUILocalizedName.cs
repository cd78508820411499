/*
 * Subclass of ActionGUIName that hands its string straight to the base constructor and adds
 * nothing else.
 */
using System;

namespace Gardalor.Action_
{
    public class ActionGUILocalizedName : ActionGUIName
    {
        public ActionGUILocalizedName(String value) : base(value)
        {
        }
    }
}
