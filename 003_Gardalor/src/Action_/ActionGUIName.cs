/*
 * Attribute holding a single string, set by the constructor and later readable or replaceable
 * through Value.
 */
using System;

namespace Gardalor.Action_
{
    public class ActionGUIName : Attribute 
    {
        private String svalue;

        public String Value
        {
            set { svalue = value; }
            get { return svalue; }
        }

        public ActionGUIName(String value)
        {
            svalue = value;
        }
    }
}
