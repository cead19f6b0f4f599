using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;

namespace SollaVex.Dialogs.Core
{
    /// <summary>
    /// The corrections of a required illuminance that PN-EN 12464-1 allows: each cause moves the
    /// standard value Level steps along the standard illuminance scale, up, or down for a large
    /// task size and a short task time.
    /// </summary>
    public class OswCorrections : BindableBase
    {
        private OswCorrection _selectedCorrection;

        public OswCorrections()
        {
            Corrections = Enum.GetValues(typeof(OswCorrectionCauseType)).Cast<OswCorrectionCauseType>()
                .Select(c => new OswCorrection { Id = c }).ToList();
        }

        public List<OswCorrection> Corrections { get; }

        public OswCorrection SelectedCorrection
        {
            get => _selectedCorrection;
            set => SetProperty(ref _selectedCorrection, value);
        }
    }

    public class OswCorrection : BindableBase
    {
        /// <summary>The illuminance scale of PN-EN 12464-1, lx.</summary>
        private static readonly double[] Scale = { 20, 30, 50, 75, 100, 150, 200, 300, 500, 750, 1000, 1500, 2000, 3000, 5000, 7500, 10000 };

        private int _level;
        private double? _standardValue;

        public OswCorrectionCauseType Id { get; set; }

        public string Description => Id.GetDescription();

        public int Level
        {
            get => _level;
            set
            {
                SetProperty(ref _level, value);
                RaisePropertyChanged(nameof(CorrectedValue));
            }
        }

        public double? StandardValue
        {
            get => _standardValue;
            set
            {
                SetProperty(ref _standardValue, value);
                RaisePropertyChanged(nameof(CorrectedValue));
            }
        }

        /// <summary>The standard value moved Level steps along the scale, within its ends.</summary>
        public double? CorrectedValue
        {
            get
            {
                if (_standardValue == null || Id == OswCorrectionCauseType.None)
                    return _standardValue;
                var index = Array.FindLastIndex(Scale, s => s <= _standardValue.Value);
                if (index < 0)
                    index = 0;
                var down = Id == OswCorrectionCauseType.LargeSize || Id == OswCorrectionCauseType.ShortTime;
                index = Math.Max(0, Math.Min(Scale.Length - 1, index + (down ? -_level : _level)));
                return Scale[index];
            }
        }
    }
}
