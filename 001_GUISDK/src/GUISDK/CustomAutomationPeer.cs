/*
 * Automation peer that reports to UI automation clients a control type and a name fixed at
 * construction, in place of what the base peer would derive from the owner element.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace GUISDK
{
    public class CustomAutomationPeer : FrameworkElementAutomationPeer
    {
        private readonly AutomationControlType _controlType;
        private readonly string _automationName;

        public CustomAutomationPeer(FrameworkElement owner, AutomationControlType controlType, string automationName) : base(owner)
        {
            _controlType = controlType;
            _automationName = automationName;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return _controlType;
        }
        /// <summary>
        /// A null name passed to the constructor is returned as is.
        /// </summary>
        protected override string GetNameCore()
        {
            return _automationName;
        }
    }
}
