// Stand-in for the WPFFolderBrowser package, which the NuGet registry here does not serve
// (NU1101). Only the members the main page calls, done with WinForms' FolderBrowserDialog.
using System.Windows.Forms;

namespace WPFFolderBrowser
{
    public class WPFFolderBrowserDialog
    {
        public string Title { get; set; }

        /// <summary>
        /// The chosen folder, after ShowDialog returned true.
        /// </summary>
        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { Description = Title })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
