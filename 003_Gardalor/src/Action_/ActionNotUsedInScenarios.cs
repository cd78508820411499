/*
 * Marker attribute with no data and an empty constructor, so only its presence matters.
 */
using System;

namespace Gardalor.Action_
{
    public class ActionNotUsedInScenarios : Attribute
    {
        public ActionNotUsedInScenarios()
        {
        }
    }
}
