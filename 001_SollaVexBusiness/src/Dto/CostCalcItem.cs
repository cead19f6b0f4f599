using System.ComponentModel;

namespace SollaVex.Business.Dto
{
    /// <summary>
    /// One line of a cost calculation handed to the cost report: a measurement kind, the number of
    /// its measurement rows, the unit price the user enters and their product.
    /// </summary>
    public class CostCalcItem : INotifyPropertyChanged
    {
        private double _price;

        public event PropertyChangedEventHandler PropertyChanged;

        public string description { get; set; }

        public int count { get; set; }

        /// <summary>Setting the price announces the value too, which follows it.</summary>
        public double price
        {
            get => _price;
            set
            {
                _price = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(price)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.value)));
            }
        }

        public double value => count * price;
    }
}
