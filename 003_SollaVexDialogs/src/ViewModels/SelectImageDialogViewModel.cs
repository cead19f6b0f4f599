/*
 * Holds the image path of a measurement row while the user picks a file, and returns it as "path"
 * on Save; Cancel returns nothing. OnDialogOpened sets Path from the parameter. The view's file
 * dialog starts at that path and overwrites it with the picked file.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Picks the image file of a measurement row's path column ("path", the view's file dialog
    /// fills it); on Save it returns "path", on Cancel nothing.
    /// </summary>
    public class SelectImageDialogViewModel : BindableBase, IDialogAware
    {
        private string _path;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_prots_jpg_path_header} - {GlobalHelper.GetApplicationName(false)}";

        public string Path
        {
            get => _path;
            set => SetProperty(ref _path, value);
        }

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            // Returned as it is, which may be null, or unchanged when no file was picked.
            result.Parameters.Add("path", Path);
            RequestClose?.Invoke(result);
        });

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // A missing "path" leaves Path null, so the file dialog starts with no file.
            Path = parameters.GetValue<string>("path");
        }
    }
}
