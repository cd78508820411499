using System.Collections.Generic;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace GUISDK
{
    public class CustomTabItemAutomationPeer : TabItemAutomationPeer
    {
        public CustomTabItemAutomationPeer(object owner, TabControlAutomationPeer tabControlAutomationPeer) : base(owner, tabControlAutomationPeer) { }

        /// <summary>
        /// Appends the children of the selected content presenter to the selected tab item's own
        /// children, so automation tools can see the selected tab's content. An unselected item,
        /// and each null along the chain, falls back to the base children unchanged.
        /// </summary>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            var parentChildrens = base.GetChildrenCore();

            var tabControlEx = this.ItemsControlAutomationPeer.Owner as TabControlEx;
            if (tabControlEx == null || tabControlEx.SelectedItem != Item)
                return parentChildrens;

            var selectedContentPresenter = tabControlEx.SelectedContentPresenter;
            if (selectedContentPresenter == null)
                return parentChildrens;

            // A fresh peer is built over the presenter so its children can be read.
            var selectedContentAutomationPeer = new FrameworkElementAutomationPeer(selectedContentPresenter);
            var selectedContentAutomationPeerChildrens = selectedContentAutomationPeer.GetChildren();
            if (selectedContentAutomationPeerChildrens == null)
                return parentChildrens;

            // The base may return null when the item has no children; the content children are
            // then returned alone.
            if (parentChildrens == null)
                return selectedContentAutomationPeerChildrens;

            parentChildrens.AddRange(selectedContentAutomationPeerChildrens);

            return parentChildrens;
        }
    }
}
