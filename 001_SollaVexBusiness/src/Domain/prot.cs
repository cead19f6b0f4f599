namespace SollaVex.Business.Domain;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using Helpers;

[Table("prot")]
public class prot : INotifyPropertyChanged
{
    #region Private Fields

    [NotMapped]
    private DirtyFlagType _dirtyFlag;

    [NotMapped]
    private ObservableCollection<prot_struct> _mainTree;

    private DateTime? _print_date;
    [NotMapped]
    private int? _kind_id;

    [NotMapped]
    private int? _type_id;

    [NotMapped]
    private int? _status_id;

    [NotMapped]
    private int? _net_id;

    [NotMapped]
    private int? _customer_id;

    [NotMapped]
    private string _customer_firm;

    [NotMapped]
    private string _customer_address;

    [NotMapped]
    private int? _object_id;

    [NotMapped]
    private string _object_description;

    [NotMapped]
    private string _object_address;

    [NotMapped]
    private string _object_voltage;

    private double? _voltage_uo;

    [NotMapped]
    private double? _voltage_ul;

    [NotMapped]
    private double? _voltage_uff;

    [NotMapped]
    private double? _voltage_ufn;

    [NotMapped]
    private DateTime? _meas_date;

    [NotMapped]
    private double? _meas_temp;

    [NotMapped]
    private double? _earth_kr;

    [NotMapped]
    private int? _picture_view;

    private string _notes;

    private string _decision;
    public string _add_conditions;

    [NotMapped]
    private double? _voltage_prob;

    [NotMapped]
    private short? _printed;

    [NotMapped]
    private int? _next_date_noprint;

    [NotMapped]
    private int? _nonoparse;

    [NotMapped]
    private int? _pagebreaks;

    [NotMapped]
    private double? _wspwk;

    [NotMapped]
    private int? _kableLcalc;

    [NotMapped]
    private int? _kableTcalc;

    [NotMapped]
    private double? _voltage_probkable;

    [NotMapped]
    private int? _deleted;

    [NotMapped]
    private int? _nofrontpage;

    [NotMapped]
    private int? _nolastpage;

    [NotMapped]
    private int? _printformat;

    [NotMapped]
    private string _number_text;

    [NotMapped]
    private int? _kableFELV;

    #endregion

    #region Public Properties

    [NotMapped]
    public DirtyFlagType DirtyFlag
    {
        get => _dirtyFlag;
        set
        {
            if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
            {
                _dirtyFlag = value;
            }
        }
    }
    [NotMapped]
    public ObservableCollection<prot_struct> MainTree
    {
        get => _mainTree;
        set => SetField(ref _mainTree, value);
    }

    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public string number_calc => nonoparse is not 1 && print_date.HasValue ? NumberingHelper.CalcNumber(this) : number_text;




    #region Database Properties

    public int id { get; set; }

    public DateTime? print_date
    {
        get => _print_date;
        set
        {
            SetField(ref _print_date, value);
            SetNumberSort();
        }
    }

    public int? kind_id { get => _kind_id; set => SetField(ref _kind_id, value); }

    public int? type_id { get => _type_id; set => SetField(ref _type_id, value); }

    public int? status_id { get => _status_id; set => SetField(ref _status_id, value); }

    public int? net_id { get => _net_id; set => SetField(ref _net_id, value); }

    public int? customer_id { get => _customer_id; set => SetField(ref _customer_id, value); }

    [StringLength(128)]
    public string customer_firm { get => _customer_firm; set => SetField(ref _customer_firm, value); }

    [StringLength(255)]
    public string customer_address { get => _customer_address; set => SetField(ref _customer_address, value); }

    public int? object_id { get => _object_id; set => SetField(ref _object_id, value); }

    [StringLength(128)]
    public string object_description { get => _object_description; set => SetField(ref _object_description, value); }

    [StringLength(128)]
    public string object_address { get => _object_address; set => SetField(ref _object_address, value); }

    [StringLength(16)]
    public string object_voltage { get => _object_voltage; set => SetField(ref _object_voltage, value); }

    public double? voltage_uo { get => _voltage_uo; set => SetField(ref _voltage_uo, value); }

    public double? voltage_ul { get => _voltage_ul; set => SetField(ref _voltage_ul, value); }

    public double? voltage_uff { get => _voltage_uff; set => SetField(ref _voltage_uff, value); }

    public double? voltage_ufn { get => _voltage_ufn; set => SetField(ref _voltage_ufn, value); }

    public DateTime? meas_date { get => _meas_date; set => SetField(ref _meas_date, value); }

    public double? meas_temp { get => _meas_temp; set => SetField(ref _meas_temp, value); }

    public int? meas_weather_id { get; set; }

    public int? earth_kind_id { get; set; }

    public int? earth_state_id { get; set; }

    public int? earth_type_id { get; set; }

    public double? earth_kr { get => _earth_kr; set => SetField(ref _earth_kr, value); }

    public int? picture_view { get => _picture_view; set => SetField(ref _picture_view, value); }
    [StringLength(80)]
    public string picture { get; set; }

    public string notes { get => _notes; set => SetField(ref _notes, value); }

    public string decision { get => _decision; set => SetField(ref _decision, value); }

    public string add_conditions { get => _add_conditions; set => SetField(ref _add_conditions, value); }

    public double? voltage_prob { get => _voltage_prob; set => SetField(ref _voltage_prob, value); }

    public short? printed { get => _printed; set => SetField(ref _printed, value); }

    [StringLength(64)]
    public string protect_kind { get; set; }

    public int? itneutral { get; set; }

    public int? next_date_noprint { get => _next_date_noprint; set => SetField(ref _next_date_noprint, value); }

    public int? nonoparse { get => _nonoparse; set => SetField(ref _nonoparse, value); }

    public int? pagebreaks { get => _pagebreaks; set => SetField(ref _pagebreaks, value); }

    public double? wspwk { get => _wspwk; set => SetField(ref _wspwk, value); }

    public int? kableLcalc { get => _kableLcalc; set => SetField(ref _kableLcalc, value); }

    public int? kableTcalc { get => _kableTcalc; set => SetField(ref _kableTcalc, value); }

    public double? voltage_probkable { get => _voltage_probkable; set => SetField(ref _voltage_probkable, value); }

    public int? number_sort { get; set; }

    public int? deleted { get => _deleted; set => SetField(ref _deleted, value); }

    public int? nofrontpage { get => _nofrontpage; set => SetField(ref _nofrontpage, value); }

    public int? nolastpage { get => _nolastpage; set => SetField(ref _nolastpage, value); }

    public int? printformat { get => _printformat; set => SetField(ref _printformat, value); }

    [StringLength(255)]
    public string number_text
    {
        get => _number_text;
        set
        {
            SetField(ref _number_text, value);
            SetNumberSort();
        }
    }

    public int? kableFELV { get => _kableFELV; set => SetField(ref _kableFELV, value); }

    public int? object_type { get; set; }

    public int? user_createdby_id { get; set; }

    [NotMapped]
    public string user_createdby_lastname { get; set; }

    public int? user_modifyby_id { get; set; }


    public long? UpdateTime { get; set; }
    public int? kind_filter { get; set; }

    public int? node_filter { get; set; }

    public DateTime? next_date { get; set; }

    public int? noalarm { get; set; }

    public DateTime? lastedit_date { get; set; }

    public int? query_items_d { get; set; }

    public int? query_items_e { get; set; }

    public int? query_items_f { get; set; }

    public int? query_items_p { get; set; }

    #endregion

    #endregion

    #region Virtual Properties

    public virtual ObservableCollection<document> documents { get; set; }
    [ForeignKey(nameof(object_id))]
    public virtual _object _object { get; set; }

    public virtual p_earth p_earth { get; set; }

    public virtual p_earth_state p_earth_state { get; set; }

    public virtual p_earth_type p_earth_type { get; set; }

    public virtual p_kind p_kind { get; set; }

    public virtual ObservableCollection<p_meters> p_meters { get; set; }

    public virtual p_nets p_nets { get; set; }

    public virtual ObservableCollection<p_nextdates> p_nextdates { get; set; }

    public virtual ObservableCollection<p_users> p_users { get; set; }

    public virtual p_status p_status { get; set; }
    public virtual p_type p_type { get; set; }
    public virtual p_weather p_weather { get; set; }

    public virtual ObservableCollection<prot_struct> prot_struct { get; set; }

    [ForeignKey(nameof(customer_id))]
    public virtual customer customer { get; set; }

    #endregion
    public prot()
    {
        id = -1;
        print_date = DateTime.Today;
        meas_date = DateTime.Today;
        documents = new ObservableCollection<document>();
        p_meters = [];
        p_nextdates = [];
        p_users = [];
        prot_struct = [];
        deleted = 0;
        printed = 0;
        nonoparse = 0;
        pagebreaks = 0;
        printformat = 0;
    }
    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
        PropertyChangedEventHandler handler = PropertyChanged;
        handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        DirtyFlag = DirtyFlagType.Modified;
        OnPropertyChanged(propertyName);
        return true;
    }

    #endregion

    #region Private Methods

    private void SetNumberSort()
    {
        var numberInYear = CalculateNumberInYear();
        if (numberInYear.HasValue)
            number_sort = numberInYear;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The year of print_date times 1000000 plus the first run of digits in number_text (1 when
    /// there is none), so numbers sort by year, then by number; null without both fields.
    /// </summary>
    public int? CalculateNumberInYear()
    {
        int nr_protokolu = 1;
        int rok = DateTime.Now.Year;

        if (number_text is not null)
        {
            if (print_date.HasValue)
            {


                try { nr_protokolu = int.Parse(GetNumbers(number_text)); }
                catch { nr_protokolu = 1; }

                try { rok = print_date.Value.Year; }
                catch { rok = System.DateTime.Now.Year; }

                return rok * 1000000 + nr_protokolu;
            }
        }

        return null;
    }

    /// <summary>
    /// Attaches the site and copies its id, description, address, voltage and type into the
    /// report's own fields, the fields a customer without a site clears.
    /// </summary>
    public void AddObject(_object o)
    {
        _object = o;
        object_id = o.id;
        object_description = o.description;
        object_address = o.address;
        object_voltage = o.voltage;
        object_type = o.type;
    }

    public void SetProtInProtStruct()
    {
        foreach (var item in prot_struct.DefaultIfEmpty())
        {
            item.prot = this;
            item.DirtyFlag = DirtyFlagType.Clear;
            item.SetProtStructInMValue();
        }
    }

    public void SetProtDirtyFlag(DirtyFlagType dirtyFlagType)
    {
        DirtyFlag = dirtyFlagType;

    }
    private string GetNumbers(string input) => new string([.. input.SkipWhile(c => !char.IsDigit(c)).TakeWhile(char.IsDigit)]);

    public void OrderByTemporaryFunction()
    {
        p_meters = new ObservableCollection<p_meters>(p_meters.OrderBy(e => e.sort));
        p_nextdates = new ObservableCollection<p_nextdates>(p_nextdates.OrderBy(e => e.sort));
        p_users = new ObservableCollection<p_users>(p_users.OrderBy(e => e.sort));
        documents = new ObservableCollection<document>(documents.OrderBy(e => e.sort));
        prot_struct mainTreeItem = prot_struct.Where(e => e.type == 1000).Single();
        foreach (prot_struct item1 in mainTreeItem.Flatten())
        {
            var sorted = item1.m_values.OrderBy(e => e.lp).ToList();
            item1.m_values = new ObservableCollection<m_values>(sorted);
        }
    }
    #endregion
}
