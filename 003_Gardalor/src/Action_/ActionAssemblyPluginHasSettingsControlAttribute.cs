/*
 * Assembly-level marker attribute with no members, so only its presence carries meaning.
 */
using System;

namespace Gardalor.Action_
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ActionAssemblyPluginHasSettingsControlAttribute : Attribute
    {
    }
}
