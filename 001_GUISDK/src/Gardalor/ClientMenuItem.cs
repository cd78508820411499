/*
 * Abstract menu item that subclasses set up from a plugin tool set, name, click-handle and
 * dispose; it stays enabled until IsEnabled is cleared.
 */
namespace Gardalor {

    public abstract class ClientMenuItem : System.IDisposable
    {
		public abstract void Initialize(IPluginToolSet toolSet);

		public abstract string Name { get; }

        private bool isEnabled = true;
        public bool IsEnabled {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
            }
        }

        public abstract void OnClicked();
        public abstract void Dispose();
    }

}
