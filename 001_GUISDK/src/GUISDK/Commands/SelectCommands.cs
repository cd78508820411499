/*
 * Two WPF commands set IsSelected to true or false on every item of a shared sequence. Each keeps
 * the sequence reference and enumerates it again on every Execute and CanExecute call, so later
 * changes to a live collection are seen. Neither raises CanExecuteChanged itself. Handlers are
 * attached to CommandManager.RequerySuggested, so WPF re-evaluates CanExecute whenever it
 * requeries.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace GUISDK.Commands
{
    public class SelectAllCommand : ICommand
    {
        private readonly IEnumerable<ISelectable> _objects;

        public SelectAllCommand(IEnumerable<ISelectable> objects)
        {
            _objects = objects;
        }

        public void Execute(object parameter)
        {
            foreach (ISelectable obj in _objects)
                obj.IsSelected = true;
        }

        public bool CanExecute(object parameter)
        {
            // Enabled only while some item is still unselected; an empty sequence gives false.
            return System.Linq.Enumerable.Any(_objects, obj => !obj.IsSelected);
        }

        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }

    public class UnSelectAllCommand : ICommand
    {
        private readonly IEnumerable<ISelectable> _objects;

        public UnSelectAllCommand(IEnumerable<ISelectable> objects)
        {
            _objects = objects;
        }

        public void Execute(object parameter)
        {
            foreach (ISelectable obj in _objects)
                obj.IsSelected = false;
        }

        public bool CanExecute(object parameter)
        {
            // Enabled only while some item is selected; an empty sequence gives false.
            return System.Linq.Enumerable.Any(_objects, obj => obj.IsSelected);
        }

        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
