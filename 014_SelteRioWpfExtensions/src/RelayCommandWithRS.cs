using System;
using System.Windows.Input;

namespace SelteRio.Wpf.Extensions.Base
{
    /// <summary>
    /// Command that runs an action with the command parameter; it can always run. Its
    /// CanExecuteChanged is WPF's RequerySuggested (the RS of its name).
    /// </summary>
    public class RelayCommandWithRS : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommandWithRS(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
