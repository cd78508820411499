/*
 * Automation peer for tab controls that reports the class name TabControlEx and builds each item's
 * peer as CustomTabItemAutomationPeer, which can add the selected tab's content to that item's
 * children.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace GUISDK
{
    public class CustomTabControlAutomationPeer : TabControlAutomationPeer
    {
        public CustomTabControlAutomationPeer(TabControl owner) : base(owner) { }

        protected override string GetClassNameCore()
        {
            return "TabControlEx";
        }

        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new CustomTabItemAutomationPeer(item, this);
        }
    }
}
