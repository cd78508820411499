using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

namespace GUISDK.Helpers
{
    public static class BehaviorExtensions
    {
        /// <summary>
        /// The first behaviour of type T attached to the object, or null.
        /// </summary>
        public static T GetBehavior<T>(this DependencyObject obj) where T : Behavior
        {
            return Interaction.GetBehaviors(obj).OfType<T>().FirstOrDefault();
        }
    }
}
