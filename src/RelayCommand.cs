/*
 * Wraps a parameterless action as an ICommand that ignores its parameter and can always run.
 */
using System;
using System.Windows.Input;

namespace BrisaVio
{
    /// <summary>
    /// A command that runs an action, always executable.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _action;

        /// <summary>
        /// Starts with an empty handler, so the event is never null.
        /// </summary>
        public event EventHandler CanExecuteChanged = (sender, e) => { };

        public RelayCommand(Action action)
        {
            _action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null action given to the constructor fails here, on first execution, not when the
            // command is built.
            _action();
        }
    }
}
