using System;
using System.Windows.Input;

namespace SelteRio.Wpf.Extensions.Base
{
    /// <summary>
    /// Command that runs an action with the command parameter. Its CanExecuteChanged is WPF's
    /// RequerySuggested, so bound buttons re-ask CanExecute whenever WPF requeries commands.
    /// </summary>
    public class RelayCommandWithRS : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommandWithRS(Action<object> execute) : this(execute, null)
        {
        }

        public RelayCommandWithRS(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
