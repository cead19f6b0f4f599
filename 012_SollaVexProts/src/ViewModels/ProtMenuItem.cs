using System.Collections.ObjectModel;
using Prism.Mvvm;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// Kinds of entries in the editor's add menu: a heading that groups entries, a structure node
    /// type (building, floor, room...) or a measurement table kind.
    /// </summary>
    public enum ProtMenuItemKind
    {
        Group,
        PeripheralType,
        Peripheral
    }

    /// <summary>
    /// One entry of the editor's add menu; Type is the prot_struct type a leaf entry adds.
    /// </summary>
    public class ProtMenuItem : BindableBase
    {
        private bool _isExpanded;

        public string Text { get; set; }

        public ProtMenuItemKind Kind { get; set; }

        public int Type { get; set; }

        public ObservableCollection<ProtMenuItem> Items { get; } = new ObservableCollection<ProtMenuItem>();

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }
    }
}
