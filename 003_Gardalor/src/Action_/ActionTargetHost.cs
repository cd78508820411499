/*
 * Attribute storing one ActionTarget, given at construction, in a public field that can be
 * reassigned.
 */
using System;

namespace Gardalor.Action_
{
    public class ActionTargetHost : Attribute
    {
        public ActionTarget Target;

        public ActionTargetHost(ActionTarget target)
        {
            this.Target = target;
        }
    }
}
