// Stand-in for the dialog part of the MahApps.Metro package, which the NuGet registry here does
// not serve (NU1101). Only the members the view models call, done with WPF's own MessageBox.
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle
    {
        Affirmative,
        AffirmativeAndNegative
    }

    public enum MessageDialogResult
    {
        Negative,
        Affirmative
    }

    public interface IDialogCoordinator
    {
        Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative);
    }

    /// <summary>
    /// Shows a message box over the main window: OK for Affirmative, OK and Cancel for
    /// AffirmativeAndNegative. OK answers Affirmative, anything else Negative.
    /// </summary>
    public class DialogCoordinator : IDialogCoordinator
    {
        public async Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative)
        {
            var buttons = style == MessageDialogStyle.Affirmative ? MessageBoxButton.OK : MessageBoxButton.OKCancel;
            // Callers run on pool threads too, so the box is shown on the UI thread without
            // blocking them.
            var answer = await Application.Current.Dispatcher.InvokeAsync(
                () => MessageBox.Show(Application.Current.MainWindow, message, title, buttons));
            return answer == MessageBoxResult.OK ? MessageDialogResult.Affirmative : MessageDialogResult.Negative;
        }
    }
}
