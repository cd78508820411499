using System.Windows.Threading;

namespace Gardalor
{
    /// <summary>
    /// A service the host provides to plug-ins.
    /// </summary>
    public interface IService
    {
    }

    /// <summary>
    /// Handed in by the host: its log.
    /// </summary>
    public interface IMcLogger
    {
    }

    /// <summary>
    /// Handed in by the host: the tools a plug-in works with.
    /// </summary>
    public interface IPluginToolSet
    {
    }

    /// <summary>
    /// Fills the fields of a new object with what it depends on.
    /// </summary>
    public interface IFieldDependenciesInjector
    {
        void InjectDependencies(object target);
    }

    /// <summary>
    /// Holds the injector that the host registers; view models ask for it when they are created.
    /// </summary>
    public static class FieldDependenciesInjectorProvider
    {
        private static IFieldDependenciesInjector _injector;

        public static void SetDependenciesInjector(IFieldDependenciesInjector injector)
        {
            _injector = injector;
        }

        /// <summary>
        /// The injector the host registered, or null.
        /// </summary>
        public static IFieldDependenciesInjector GetDependenciesInjector()
        {
            return _injector;
        }
    }

    public static class SDKCommon
    {
        /// <summary>
        /// Priority of the dispatcher work that SDK controls queue for plug-ins.
        /// </summary>
        public const DispatcherPriority DefaultPluginDispatcherPriority = DispatcherPriority.Background;
    }
}
