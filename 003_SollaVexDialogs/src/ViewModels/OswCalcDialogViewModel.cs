/*
 * Computes the number of measurement points of a room from its length, width and height, and
 * returns it as "measCount" on Save. MeasCount is recomputed on every read and never stored, so
 * each dimension setter and UseStandard raise its change notice too. A length or width of zero or
 * less gives 0. The height is ignored with UseStandard and must be above zero for the room index.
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
    /// The number of measurement points of a room ("measCount"): by PN-EN 12464-1 a grid of cells
    /// p = 0.2 * 5^log10(d) along each side d, or by the room index k = L*W / (H*(L+W)), (k+2)^2
    /// points.
    /// </summary>
    public class OswCalcDialogViewModel : BindableBase, IDialogAware
    {
        private double _length;
        private double _width;
        private double _height;
        private bool _useStandard = true;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_osw_calc_dialog_title} - {GlobalHelper.GetApplicationName(false)}";

        public double Length
        {
            get => _length;
            set { SetProperty(ref _length, value); RaisePropertyChanged(nameof(MeasCount)); }
        }

        public double Width
        {
            get => _width;
            set { SetProperty(ref _width, value); RaisePropertyChanged(nameof(MeasCount)); }
        }

        public double Height
        {
            get => _height;
            set { SetProperty(ref _height, value); RaisePropertyChanged(nameof(MeasCount)); }
        }

        /// <summary>True: the grid of the standard; false: the room index.</summary>
        public bool UseStandard
        {
            get => _useStandard;
            set { SetProperty(ref _useStandard, value); RaisePropertyChanged(nameof(MeasCount)); }
        }

        public int MeasCount
        {
            get
            {
                if (_length <= 0 || _width <= 0)
                    return 0;
                if (_useStandard)
                    return Points(_length) * Points(_width);
                if (_height <= 0)
                    return 0;
                // Example: 10 x 5 m with height 2.5 gives k = 50 / 37.5 = 1.33, then (3.33)^2 =
                // 11.1, rounded up to 12 points.
                var k = _length * _width / (_height * (_length + _width));
                return (int)Math.Ceiling(Math.Pow(k + 2, 2));
            }
        }

        /// <summary>
        /// Rounds up for each side. Example: side 10 gives 10 / (0.2 * 5^1) = 10 points, and side 5
        /// gives 5 / (0.2 * 5^0.699) = 5 / 0.616 = 8.1, so 9. A 10 x 5 room then needs 90 points.
        /// </summary>
        private static int Points(double side) => (int)Math.Ceiling(side / (0.2 * Math.Pow(5, Math.Log10(side))));

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            // MeasCount is read at Save, so it reflects the latest dimensions and method.
            result.Parameters.Add("measCount", MeasCount);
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
        }
    }
}
