using System;
using System.Windows.Input;

namespace BrisaVio
{
    /// <summary>
    /// A command that runs an action with the command's parameter, always executable.
    /// </summary>
    public class RelayParameterizedCommand : ICommand
    {
        private readonly Action<object> _action;

        public event EventHandler CanExecuteChanged = (sender, e) => { };

        public RelayParameterizedCommand(Action<object> action)
        {
            _action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _action(parameter);
        }
    }
}
