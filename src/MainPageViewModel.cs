/*
 * Drives the results page after a scan: it lists the files that the scan flagged and lets the user
 * delete or move either the selected entries or all of them, with progress, cancel and rescan. The
 * constructor copies the scan results from GlobalPath into a bindable collection, formats the two
 * size summaries and wires each command to a handler. The four file operations share one pattern:
 * check for an empty set, ask the user (for a confirmation or a target folder), disable the other
 * action buttons, then process the files one by one on a pool thread. Each file that succeeds
 * advances the progress bar and is remembered, and a shared _Cancel flag can stop the loop between
 * files. Afterwards a message is shown, processed entries are removed from the list on the UI
 * thread, the size summary is recomputed and the buttons and progress are reset.
 */
using BrisaVio.Classes;
using BrisaVio.DataModel;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using WPFFolderBrowser;

namespace BrisaVio
{
    /// <summary>
    /// View model for the results page; every bound property raises a change notification through
    /// BaseViewModel's OnPropertyChanged, but only when its value actually changes.
    /// </summary>
    public class MainPageViewModel : BaseViewModel
    {
        #region Private Member

        /// <summary>
        /// Dialog service used for every message and confirmation; each call passes this view model
        /// as the dialog context.
        /// </summary>
        private IDialogCoordinator _instance;
        /// <summary>
        /// Shared stop request for whichever file loop is running: OnCancel toggles it, each loop
        /// checks it before the next file, and the loop's cancel branch sets it back to false.
        /// </summary>
        private bool _Cancel = false;
        private ObservableCollection<FuckingFileModel> _listViewFuckingFile;
        private string _TotalFileNotUse;
        private string _TotalFileSize;
        /// <summary>
        /// Count of files processed so far in the running operation; it is reset to 0 after a
        /// cancelled or failed run.
        /// </summary>
        private int _ProgressValue = 0;
        /// <summary>
        /// Starts at 10 and is replaced with the number of files to process whenever an operation
        /// begins.
        /// </summary>
        private int _ProgressBarMaximum = 10;
        /// <summary>
        /// All four action buttons start enabled and Cancel starts disabled, because no operation
        /// is running yet.
        /// </summary>
        private bool _DelAllButtonEnable = true;
        private bool _DelButtonEnable = true;
        private bool _MoveAllButtonEnable = true;
        private bool _MoveButtonEnable = true;
        private bool _CancelButtonEnable = false;
        /// <summary>
        /// The command fields are filled once, in the constructor, and point at the handlers in the
        /// Private Command region.
        /// </summary>
        private ICommand _DeleteAll;
        private ICommand _DeleteCommand;
        private ICommand _MoveAll;
        private ICommand _Move;
        private ICommand _CancelCommand;
        private ICommand _Rescan;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MainPageViewModel"/> class.
        /// </summary>
        public MainPageViewModel(IDialogCoordinator instance)
        {
            _instance = instance;
            // A new collection is built instead of binding GlobalPath.FuckingFileList directly, so
            // the entries this page removes leave the global list unchanged.
            ListViewFuckingFile = new ObservableCollection<FuckingFileModel>();

            foreach (var fuckingfile in GlobalPath.FuckingFileList)
            {
                ListViewFuckingFile.Add(fuckingfile);
            }

            // Summary of the flagged files: GlobalPath.TotalSizeNotUse formatted with two
            // decimals, followed by the list count, for example " ( 3 files )" when three entries
            // were copied in.
            TotalFileNotUse = FileUtil.GetFormattedFileSize(GlobalPath.TotalSizeNotUse, 2) +
                string.Format(" ( {0} files )", ListViewFuckingFile.Count);
            // Summary of everything scanned, taken from GlobalPath.TotalSize and
            // GlobalPath.TotalFile rather than from the list, so it does not change when entries
            // are removed later.
            TotalFileSize = FileUtil.GetFormattedFileSize(GlobalPath.TotalSize, 2) +
                string.Format(" ( {0} files )", GlobalPath.TotalFile);

            // Delete and Move receive the view's command parameter, which the handlers cast to an
            // IList of selected entries; the two "All" commands work on the whole list and take no
            // parameter.
            DeleteAllCommand = new RelayCommand(OnDeleteAll);
            DeleteCommand = new RelayParameterizedCommand(OnDelete);
            MoveAllCommand = new RelayCommand(OnMoveAll);
            MoveCommand = new RelayParameterizedCommand(OnMove);
            CancelCommand = new RelayCommand(OnCancel);
            // Rescan returns to the home page by changing the main window's view model, so it
            // assumes that the main window's DataContext is a WindowViewModel.
            RescanCommand = new RelayCommand(() =>
            {
                // The window size and page are set on the UI thread, which owns the main window
                // and its data context; the window is shrunk to 450 by 300 for the home page.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).WindowHeight = 300;
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).WindowWidth = 450;
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).CurrentPage = ApplicationPage.HomePage;
                });
            });
        }

        #endregion

        #region Command from XAML
        /// <summary>
        /// Collection bound to the list view; entries are only added in the constructor and removed
        /// after an operation, and those removals are sent to the dispatcher because the operations
        /// run on pool threads.
        /// </summary>
        public ObservableCollection<FuckingFileModel> ListViewFuckingFile
        {
            get { return _listViewFuckingFile; }
                    set
                    {
                        // Assigning the same collection instance again is ignored, so the view is
                        // not told to rebind.
                        if (Equals(_listViewFuckingFile, value)) return;
                        _listViewFuckingFile = value;
                        OnPropertyChanged(nameof(ListViewFuckingFile));
                    }
        }

        public string TotalFileNotUse
        {
            get
            {
                return _TotalFileNotUse;
            }
            set
            {
                // Ordinal comparison skips the notification when the formatted text is
                // character-for-character the same.
                if (string.Equals(_TotalFileNotUse, value, StringComparison.Ordinal))
                    return;
                _TotalFileNotUse = value;
                OnPropertyChanged(nameof(TotalFileNotUse));
            }
        }

        public string TotalFileSize
        {
            get
            {
                return _TotalFileSize;
            }
            set
            {
                if (string.Equals(_TotalFileSize, value, StringComparison.Ordinal))
                    return;
                _TotalFileSize = value;
                OnPropertyChanged(nameof(TotalFileSize));
            }
        }

        /// <summary>
        /// Incremented once for each processed file from inside the pool-thread loops, so the view
        /// receives a notification after every file.
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return _ProgressValue;
            }
            set
            {
                if (_ProgressValue == value)
                    return;
                _ProgressValue = value;
                OnPropertyChanged(nameof(ProgressValue));
            }
        }

        /// <summary>
        /// The bar's upper bound; each operation sets it to its file count so that a full run ends
        /// with ProgressValue equal to it, for example 5 of 5.
        /// </summary>
        public int ProgressBarMaximum
        {
            get
            {
                return _ProgressBarMaximum;
            }
            set
            {
                if (_ProgressBarMaximum == value)
                    return;
                _ProgressBarMaximum = value;
                OnPropertyChanged(nameof(ProgressBarMaximum));
            }
        }

        /// <summary>
        /// Each operation sets to false the three action buttons other than its own and restores
        /// them when it finishes, so only the running action's button and Cancel stay usable.
        /// </summary>
        public bool DelAllButtonEnable
        {
            get
            {
                return _DelAllButtonEnable;
            }
            set
            {
                if (_DelAllButtonEnable == value)
                    return;
                _DelAllButtonEnable = value;
                OnPropertyChanged(nameof(DelAllButtonEnable));
            }
        }

        public bool DelButtonEnable
        {
            get
            {
                return _DelButtonEnable;
            }
            set
            {
                if (_DelButtonEnable == value)
                    return;
                _DelButtonEnable = value;
                OnPropertyChanged(nameof(DelButtonEnable));
            }
        }

        public bool MoveAllButtonEnable
        {
            get
            {
                return _MoveAllButtonEnable;
            }
            set
            {
                if (_MoveAllButtonEnable == value)
                    return;
                _MoveAllButtonEnable = value;
                OnPropertyChanged(nameof(MoveAllButtonEnable));
            }
        }

        public bool MoveButtonEnable
        {
            get
            {
                return _MoveButtonEnable;
            }
            set
            {
                if (_MoveButtonEnable == value)
                    return;
                _MoveButtonEnable = value;
                OnPropertyChanged(nameof(MoveButtonEnable));
            }
        }

        /// <summary>
        /// True only while a file loop may be running; OnCancel clears it after one press so the
        /// flag is toggled just once per request.
        /// </summary>
        public bool CancelButtonEnable
        {
            get
            {
                return _CancelButtonEnable;
            }
            set
            {
                if (_CancelButtonEnable == value)
                    return;
                _CancelButtonEnable = value;
                OnPropertyChanged(nameof(CancelButtonEnable));
            }
        }

        /// <summary>
        /// Command properties raise notifications like the data properties, although the
        /// constructor is the only place that assigns them.
        /// </summary>
        public ICommand DeleteAllCommand
        {
            get { return _DeleteAll; }
            set
            {
                if (Equals(_DeleteAll, value)) return;
                _DeleteAll = value;
                OnPropertyChanged(nameof(DeleteAllCommand));
            }
        }

        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
            set
            {
                if (Equals(_DeleteCommand, value)) return;
                _DeleteCommand = value;
                OnPropertyChanged(nameof(DeleteCommand));
            }
        }

        public ICommand MoveAllCommand
        {
            get { return _MoveAll; }
            set
            {
                if (Equals(_MoveAll, value)) return;
                _MoveAll = value;
                OnPropertyChanged(nameof(MoveAllCommand));
            }
        }

        public ICommand MoveCommand
        {
            get { return _Move; }
            set
            {
                if (Equals(_Move, value)) return;
                _Move = value;
                OnPropertyChanged(nameof(MoveCommand));
            }
        }

        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
            set
            {
                if (Equals(_CancelCommand, value)) return;
                _CancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        public ICommand RescanCommand
        {
            get { return _Rescan; }
            set
            {
                if (Equals(_Rescan, value)) return;
                _Rescan = value;
                OnPropertyChanged(nameof(RescanCommand));
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Toggles rather than sets the flag, so it depends on Cancel being enabled only while an
        /// operation runs; disabling the button right away prevents a second press from toggling
        /// the request back off.
        /// </summary>
        private void OnCancel()
        {
            _Cancel = !_Cancel;
            CancelButtonEnable = false;
        }

        /// <summary>
        /// Used after a successful "all" operation: it empties the list and writes a zero size with
        /// " ( 0 files )" instead of reading the files again. It changes the bound collection, so
        /// callers run it through the dispatcher.
        /// </summary>
        private void ClearList()
        {
            ListViewFuckingFile.Clear();
            TotalFileNotUse = FileUtil.GetFormattedFileSize(0, 2) +
                 string.Format(" ( {0} files )", ListViewFuckingFile.Count);
        }
        #endregion

        #region Private Con

        /// <summary>
        /// Deletes the entries selected in the view, passed as para, after a confirmation; files
        /// are deleted in list order and the run stops at the first failure.
        /// </summary>
        private async Task DeleteUser(object para)
        {
            // StartNew with an async lambda yields a task of a task; Unwrap makes the await last
            // until the lambda's whole body, including every dialog, has completed, rather than
            // ending at its first await.
            await Task.Factory.StartNew(async () =>
            {
                // The parameter is expected to be the view's selected items as a list. An entry
                // that is not a FuckingFileModel makes reading its path throw, which lands in the
                // catch and stops the loop.
                var items = (IList)para;

                // With nothing selected only a prompt is shown, and no buttons or progress values
                // change.
                if (items.Count == 0)
                {
                    await _instance.ShowMessageAsync(this, "Error", "กรุณาเลือกไฟล์ ที่ต้องการลบ !",
                    MessageDialogStyle.Affirmative);
                }
                else
                {
                    // AffirmativeAndNegative shows a two-button confirmation; any result other
                    // than Affirmative, including the negative button, leaves the files untouched.
                    var result = await _instance.ShowMessageAsync(this, "Error", "ยืนยันลบไฟล์ ชั่วคราว หลักลบไฟล์แล้ว ไม่สามารถกู้คืนได้ ?",
                    MessageDialogStyle.AffirmativeAndNegative);

                    if (result == MessageDialogResult.Affirmative)
                    {
                        // Enables Cancel and disables the other three action buttons for the
                        // duration of the loop.
                        CancelButtonEnable = true;
                        DelAllButtonEnable = MoveAllButtonEnable = MoveButtonEnable = false;
                        // The bar spans the selected count, so with 4 files selected each
                        // successful deletion moves it a quarter of the way.
                        ProgressBarMaximum = items.Count;

                        var ExceptionHave = false;
                        var ExceptionError = string.Empty;

                        // Collects only the entries whose deletion succeeded, so that exactly
                        // those can be removed from the list afterwards.
                        var Files = new List<FuckingFileModel>();
                        foreach (var item in items)
                        {
                            // Cancellation is checked before each file, so a file that is being
                            // deleted is finished before the loop stops.
                            if (_Cancel)
                                break;

                            try
                            {
                                // The selected item must be a FuckingFileModel for its PathFile to
                                // be read; as the comment above this loop states, a different item
                                // makes this line throw.
                                var path = (item as FuckingFileModel).PathFile;
                                // The entry is recorded and the progress advanced only after
                                // DeleteFile returns, so a file whose deletion throws is not
                                // counted.
                                FileUtil.DeleteFile(path);
                                ProgressValue++;
                                Files.Add(item as FuckingFileModel);
                            }
                            catch (Exception ex)
                            {
                                // Keeps only the last exception's message and breaks, so files
                                // after the failing one are never attempted.
                                ExceptionHave = true;
                                ExceptionError = ex.Message;
                                break;
                            }
                        }

                        // Cancellation takes precedence over an error, because the loop breaks on
                        // _Cancel before it can attempt another file.
                        if (_Cancel)
                        {
                            await _instance.ShowMessageAsync(this, "Error", "ยกเลิกหลังเสร็จสิ้น",
                    MessageDialogStyle.Affirmative);

                            // Each removal is sent to the UI thread separately, since the
                            // collection is bound to the view and this code runs on a pool thread.
                            foreach (var f in Files)
                            {
                                Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                            }

                            // The remaining size is summed from the files' current lengths on disk
                            // rather than from stored values; with two entries of 1024 and 2048
                            // bytes left, size is 3072 and the text ends with " ( 2 files )".
                            double size = 0;

                            foreach (var f in ListViewFuckingFile)
                            {
                                size += new FileInfo(f.PathFile).Length;
                            }

                            TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                     string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                            DelAllButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;

                            // The flag is reset here so that the next operation does not stop
                            // before its first file.
                            _Cancel = false;
                            ProgressValue = 0;
                        }
                        else
                        {
                            // On failure, only the error text is shown and the buttons and
                            // progress are reset; the list and the size summary are left as they
                            // are.
                            if (ExceptionHave)
                            {
                                await _instance.ShowMessageAsync(this, "Error", "ผิดพลาด ลบไม่สมบรูน์ เหตุผล = " + ExceptionError,
                                                    MessageDialogStyle.Affirmative);

                                DelAllButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;
                                ProgressValue = 0;
                            }
                            else
                            {
                                // After a full success, the deleted entries are removed and the
                                // size of what remains is summed from disk, as in the cancel
                                // branch.
                                await _instance.ShowMessageAsync(this, "Error", "ลบเสร็จสิ้น",
                                                    MessageDialogStyle.Affirmative);

                                foreach (var f in Files)
                                {
                                    Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                                }

                                double size = 0;

                                foreach (var f in ListViewFuckingFile)
                                {
                                    size += new FileInfo(f.PathFile).Length;
                                }

                                TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                         string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                                DelAllButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;
                                ProgressValue = 0;
                            }
                        }

                        // Cancel is disabled on every path that got past the confirmation, whether
                        // the run completed, failed or was cancelled.
                        CancelButtonEnable = false;
                    }
                }
            }).Unwrap();
        }

        /// <summary>
        /// Deletes every listed file. It runs on a pool thread through RunDeleteAll.
        /// </summary>
        private async Task DeleteAll()
        {
            // The check reads the bound list from a pool thread, since RunDeleteAll starts this
            // method there.
            if (ListViewFuckingFile.Count == 0)
            {
                await _instance.ShowMessageAsync(this, "Error", "กรุณาหาไฟล์ ที่ต้องการลบ !", MessageDialogStyle.Affirmative);
            }
            else
            {
                var result = await _instance.ShowMessageAsync(this, "Error", "ยืนยันลบไฟล์ ชั่วคราว หลักลบไฟล์แล้ว ไม่สามารถกู้คืนได้ ?",
                MessageDialogStyle.AffirmativeAndNegative);

                if (result == MessageDialogResult.Affirmative)
                {
                    CancelButtonEnable = true;
                    DelButtonEnable = MoveAllButtonEnable = MoveButtonEnable = false;
                    // The bar spans the whole list, for example 10 entries give a maximum of 10.
                    ProgressBarMaximum = ListViewFuckingFile.Count;

                    var ExceptionHave = false;
                    var ExceptionError = string.Empty;

                    var Files = new List<FuckingFileModel>();
                    // Iterates the bound collection itself; the collection is not changed during
                    // the loop, and removals happen only after it ends.
                    foreach (var item in ListViewFuckingFile)
                    {
                        if (_Cancel)
                            break;

                        try
                        {
                            FileUtil.DeleteFile(item.PathFile);
                            ProgressValue++;
                            Files.Add(item);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHave = true;
                            ExceptionError = ex.Message;
                            break;
                        }
                    }

                    // A cancelled run removes only the entries that were already deleted, then
                    // recomputes the size of the rest from disk.
                    if (_Cancel)
                    {
                        await _instance.ShowMessageAsync(this, "Error", "ยกเลิกหลังเสร็จสิ้น",
                MessageDialogStyle.Affirmative);

                        foreach (var f in Files)
                        {
                            Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                        }

                        double size = 0;

                        foreach (var f in ListViewFuckingFile)
                        {
                            size += new FileInfo(f.PathFile).Length;
                        }

                        TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                 string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                        DelButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;

                        _Cancel = false;
                        ProgressValue = 0;
                    }
                    else
                    {
                        if (ExceptionHave)
                        {
                            // On failure, nothing is removed from the list and only the buttons
                            // and progress are reset.
                            await _instance.ShowMessageAsync(this, "Error", "ผิดพลาด ลบไม่สมบรูน์ เหตุผล = " + ExceptionError,
                                                MessageDialogStyle.Affirmative);

                            DelButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;
                            ProgressValue = 0;
                        }
                        else
                        {
                            await _instance.ShowMessageAsync(this, "Error", "ลบเสร็จสิ้น",
                                                MessageDialogStyle.Affirmative);

                            // Once every file has been deleted, the list is emptied all at once
                            // with ClearList instead of being rebuilt entry by entry.
                            Application.Current.Dispatcher.Invoke(ClearList);

                            DelButtonEnable = MoveAllButtonEnable = MoveButtonEnable = true;
                        }
                    }

                    CancelButtonEnable = false;
                }
            }
        }


        /// <summary>
        /// Moves the selected entries to a folder the user chooses; the folder dialog runs on the
        /// calling thread and the copying loop on a pool thread.
        /// </summary>
        private async Task MoveUser(object para)
        {
            var items = (IList)para;

            if (items.Count == 0)
            {
                await _instance.ShowMessageAsync(this, "Error", "กรุณาเลือกไฟล์ ที่ต้องการ ย้าย !",
                MessageDialogStyle.Affirmative);
            }
            else
            {
                // The folder dialog is shown before StartNew, on the thread that invoked the
                // command, and its result and chosen path are captured for use inside the
                // pool-thread lambda.
                var folderBrowserDialog = new WPFFolderBrowserDialog();

                folderBrowserDialog.Title = "Select Folder Path";
                var result = folderBrowserDialog.ShowDialog();

                await Task.Factory.StartNew(async () =>
                {
                    // ShowDialog returns a nullable bool, so comparing to true treats both false
                    // and null as a cancelled choice, and in that case the pool task does nothing.
                    if (result == true)
                    {
                        CancelButtonEnable = true;
                        // Disables Delete All, Delete and Move All, leaving Move and Cancel usable
                        // during the run.
                        DelAllButtonEnable = DelButtonEnable = MoveAllButtonEnable = false;
                        ProgressBarMaximum = items.Count;

                        var ExceptionHave = false;
                        var ExceptionError = string.Empty;
                        // The selected folder path is read from the dialog's FileName property.
                        var folder = folderBrowserDialog.FileName;

                        var Files = new List<FuckingFileModel>();
                        foreach (var item in items)
                        {
                            if (_Cancel)
                                break;

                            try
                            {
                                var path = (item as FuckingFileModel).PathFile;
                                // The target folder is passed first and the source file path
                                // second; as with deletion, an entry is counted only after
                                // MoveFile returns without throwing.
                                FileUtil.MoveFile(folder, path);
                                ProgressValue++;
                                Files.Add(item as FuckingFileModel);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHave = true;
                                ExceptionError = ex.Message;
                                break;
                            }
                        }

                        // The cancel branch matches the delete version: a message, removal of the
                        // moved entries, a size recomputed from disk, and a reset of the flag and
                        // progress.
                        if (_Cancel)
                        {
                            await _instance.ShowMessageAsync(this, "Error", "ยกเลิกหลังเสร็จสิ้น",
                    MessageDialogStyle.Affirmative);

                            foreach (var f in Files)
                            {
                                Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                            }

                            double size = 0;

                            foreach (var f in ListViewFuckingFile)
                            {
                                size += new FileInfo(f.PathFile).Length;
                            }

                            TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                     string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                            DelAllButtonEnable = DelButtonEnable = MoveAllButtonEnable = true;

                            _Cancel = false;
                            ProgressValue = 0;
                        }
                        else
                        {
                            if (ExceptionHave)
                            {
                                // On failure, the moved entries stay in the list and only the
                                // error text is shown before the buttons are reset.
                                await _instance.ShowMessageAsync(this, "Error", "ผิดพลาด ย้ายไม่สมบรูน์ เหตุผล = " + ExceptionError,
                                                    MessageDialogStyle.Affirmative);

                                DelAllButtonEnable = DelButtonEnable = MoveAllButtonEnable = true;
                                ProgressValue = 0;
                            }
                            else
                            {
                                // After a full success, only the entries that were moved are
                                // removed, then the remaining size is summed from disk.
                                await _instance.ShowMessageAsync(this, "Error", "ย้ายเสร็จสิ้น",
                                                    MessageDialogStyle.Affirmative);

                                foreach (var f in Files)
                                {
                                    Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                                }

                                double size = 0;

                                foreach (var f in ListViewFuckingFile)
                                {
                                    size += new FileInfo(f.PathFile).Length;
                                }

                                TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                         string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                                DelAllButtonEnable = DelButtonEnable = MoveAllButtonEnable = true;
                                ProgressValue = 0;
                            }
                        }

                        CancelButtonEnable = false;
                    }
                }).Unwrap();
            }



        }

        /// <summary>
        /// Moves every listed file to one chosen folder; it mirrors MoveUser but iterates the bound
        /// collection instead of a selection.
        /// </summary>
        private async Task MoveAllUser()
        {
            if(ListViewFuckingFile.Count == 0)
            {
                await _instance.ShowMessageAsync(this, "Error", "กรุณาหาไฟล์ ที่ต้องการย้าย !", MessageDialogStyle.Affirmative);
            }
            else
            {
                var folderBrowserDialog = new WPFFolderBrowserDialog();

                folderBrowserDialog.Title = "Select Folder Path";
                // A false or null dialog result makes the pool task do nothing, so none of the
                // buttons change.
                var result = folderBrowserDialog.ShowDialog();

                await Task.Factory.StartNew(async () =>
                {
                    if (result == true)
                    {
                        CancelButtonEnable = true;
                        // Disables Delete All, Delete and Move, leaving Move All and Cancel usable
                        // during the run.
                        DelAllButtonEnable = DelButtonEnable = MoveButtonEnable = false;
                        // The bar spans the whole list, for example 6 entries give a maximum of 6.
                        ProgressBarMaximum = ListViewFuckingFile.Count;

                        var ExceptionHave = false;
                        var ExceptionError = string.Empty;
                        var folder = folderBrowserDialog.FileName;

                        var Files = new List<FuckingFileModel>();
                        foreach (var item in ListViewFuckingFile)
                        {
                            if (_Cancel)
                                break;

                            try
                            {
                                // Each file goes to the same folder; the first failure stops the
                                // loop and keeps that exception's message.
                                FileUtil.MoveFile(folder, item.PathFile);
                                ProgressValue++;
                                Files.Add(item);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHave = true;
                                ExceptionError = ex.Message;
                                break;
                            }
                        }

                        // A cancelled run removes only the entries already moved and then reports
                        // the size left on disk.
                        if (_Cancel)
                        {
                            await _instance.ShowMessageAsync(this, "Error", "ยกเลิกหลังเสร็จสิ้น",
                    MessageDialogStyle.Affirmative);

                            foreach (var f in Files)
                            {
                                Application.Current.Dispatcher.Invoke(() => { ListViewFuckingFile.Remove(f); });
                            }

                            double size = 0;

                            foreach (var f in ListViewFuckingFile)
                            {
                                size += new FileInfo(f.PathFile).Length;
                            }

                            TotalFileNotUse = FileUtil.GetFormattedFileSize(size, 2) +
                     string.Format(" ( {0} files )", ListViewFuckingFile.Count);

                            DelAllButtonEnable = DelButtonEnable = MoveButtonEnable = true;

                            _Cancel = false;
                            ProgressValue = 0;
                        }
                        else
                        {
                            if (ExceptionHave)
                            {
                                await _instance.ShowMessageAsync(this, "Error", "ผิดพลาด ย้ายไม่สมบรูน์ เหตุผล = " + ExceptionError,
                                                    MessageDialogStyle.Affirmative);

                                DelAllButtonEnable = DelButtonEnable = MoveButtonEnable = true;
                                ProgressValue = 0;
                            }
                            else
                            {
                                await _instance.ShowMessageAsync(this, "Error", "ย้ายเสร็จสิ้น",
                                                    MessageDialogStyle.Affirmative);

                                // After a full success, the list is emptied through ClearList on
                                // the UI thread, as in DeleteAll.
                                Application.Current.Dispatcher.Invoke(ClearList);

                                DelAllButtonEnable = DelButtonEnable = MoveButtonEnable = true;
                            }
                        }

                        CancelButtonEnable = false;
                    }
                }).Unwrap();
            }

        }
        #endregion


        #region Private Command

        /// <summary>
        /// Handler for DeleteAllCommand; it awaits RunDeleteAll so that an exception from the whole
        /// operation surfaces here.
        /// </summary>
        private async void OnDeleteAll()
        {
            await RunDeleteAll();
        }

        /// <summary>
        /// Starts DeleteAll on a pool thread; because DeleteAll returns a Task, StartNew yields a
        /// nested task, and Unwrap makes this await last until the deletion finishes.
        /// </summary>
        private async Task RunDeleteAll()
        {
            await Task.Factory.StartNew(DeleteAll).Unwrap();
        }

        /// <summary>
        /// Handler for DeleteCommand; e is the view's command parameter, which DeleteUser casts to
        /// an IList of selected entries.
        /// </summary>
        private async void OnDelete(object e)
        {
            await DeleteUser(e);
        }

        /// <summary>
        /// Handler for MoveAllCommand; MoveAllUser shows the folder dialog on this thread before it
        /// moves to a pool thread.
        /// </summary>
        private async void OnMoveAll()
        {
            await MoveAllUser();
        }

        /// <summary>
        /// Handler for MoveCommand; e is passed unchanged to MoveUser, which casts it to an IList
        /// and, when that list is empty, only shows a prompt.
        /// </summary>
        private async void OnMove(object e)
        {
            await MoveUser(e);
        }
        #endregion
    }
}
