/*
 * Carries one measurement kind: its reference values, the matching calculated values, and flags
 * saying which of them are shown. SaveToMvalue and ReadFromMvalue copy these fields into and out
 * of fixed numbered slots of an m_values record. Slots 13 and 14 change meaning with Id, so Id
 * must already be set before a record is read.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;

namespace SollaVex.Dialogs.Core
{
  public class OswMeasType
  {
    private OswMeasTypesType _id;
    
    /// <summary>
    /// Ku and Ku_calculated start at 1 and the other calculated values at 0, so an instance built
    /// without settings still holds numbers. Unset nullable values such as Em stay null.
    /// </summary>
    public OswMeasType() 
    {
      this.IsCalculated = false;
      this.Ku = 1;
      this.Ku_calculated = 1;

      this.Ra_calculated = 0;
      this.UGRL_calculated = 0;
      this.Lum_calculated = 0;

      CorrectionCause = OswCorrectionCauseType.None;
      CorrectionLevel = 0;

      LicDate = 0;
    }

    public OswMeasTypesType Id
    {
      get => _id;
      set
      {
        _id = value;
      }
    }

    public int RefStandard { get; set; }

    public int LicDate { get; set; }
    
    public int RefGroup { get; set; }

    public int RefValue { get; set; }

    public bool RefStandard_visible { get; set; }

    public bool IsCalculated { get; set; }
    
    public string Description { get; set; }

    public string Title { get; set; }

    public string ShortTitle { get; set; }

    public double EmBase { get; set; }

    public double? Em { get; set; }

    public bool Em_visible { get; set; }

    public double Em_calculated { get; set; }

    public double? UGRL { get; set; }

    public double UGRL_calculated { get; set; }

    public bool UGRL_visible { get; set; }

    public double? Ra { get; set; }

    public double Ra_calculated { get; set; }

    public bool Ra_visible { get; set; }

    public double? Uy { get; set; }

    public double Uy_calculated { get; set; }

    public bool Uy_visible { get; set; }

    public double Lum { get; set; }

    public double Lum_calculated { get; set; }

    public bool Lum_visible { get; set; }

    public double Emaxmin { get; set; }

    public double Emaxmin_calculated { get; set; }

    public bool Emaxmin_visible { get; set; }

    public double Ku { get; set; }

    public double Ku_calculated { get; set; }

    public bool Ku_visible { get; set; }

    public double LTime { get; set; }

    public double LTime_calculated { get; set; }

    public bool LTime_visible { get; set; }

    public OswCorrectionCauseType CorrectionCause { get; set; }
    public int CorrectionLevel { get; set; }


    /// <summary>
    /// Id is stored in ref1 as its integer value, so reordering OswMeasTypesType members would
    /// change what existing records mean.
    /// </summary>
    public void SaveToMvalue(m_values mvalue)
    {
      mvalue.ref1 = (int)Id;
      mvalue.description = Description;

      mvalue.vinteger1 = RefGroup;
      mvalue.vinteger2 = RefValue;
      mvalue.value2 = Em;
      mvalue.value3 = UGRL_calculated;
      mvalue.value4 = UGRL;

      mvalue.value5 = Ra_calculated;
      mvalue.value6 = Ra;

      mvalue.value7 = Uy_calculated;
      mvalue.value8 = Uy;

      mvalue.value9 = LTime_calculated;
      mvalue.value10 = LTime;

      mvalue.value11 = Lum_calculated;
      
      // For MiejscePracyOgolne and MiejscePracyObszarZadania, slots 13 and 14 hold the correction
      // cause as an integer and the correction level. For every other kind they hold the
      // calculated and the reference Emaxmin.
      if (Id == OswMeasTypesType.MiejscePracyOgolne || Id == OswMeasTypesType.MiejscePracyObszarZadania)
      { 
        mvalue.value13 = (int)CorrectionCause;
        mvalue.value14 = CorrectionLevel;
      }
      else 
      {
        mvalue.value13 = Emaxmin_calculated;
        mvalue.value14 = Emaxmin;
      }

      mvalue.value15 = Ku_calculated;
      mvalue.value16 = Ku;
    }

    /// <summary>
    /// Id is not read from the record, so the caller sets it first. Every numeric slot goes through
    /// GetValueOrDefault, so an empty slot becomes 0, and nullable properties such as Em, UGRL, Ra
    /// and Uy end up 0 rather than null.
    /// </summary>
    public void ReadFromMvalue(m_values mvalue)
    {
      // A null or empty stored description keeps whatever Description the instance already holds.
      if (!string.IsNullOrEmpty(mvalue.description))
      {
        Description = mvalue.description;
      }


      this.RefGroup   = mvalue.vinteger1.GetValueOrDefault();
      this.RefValue   = mvalue.vinteger2.GetValueOrDefault();

      Em_calculated   = mvalue.value1.GetValueOrDefault();
      Em              = mvalue.value2.GetValueOrDefault();
      
      UGRL_calculated = mvalue.value3.GetValueOrDefault();
      UGRL            = mvalue.value4.GetValueOrDefault();

      Ra_calculated   = mvalue.value5.GetValueOrDefault();
      Ra              = mvalue.value6.GetValueOrDefault();

      Uy_calculated   = mvalue.value7.GetValueOrDefault();
      Uy              = mvalue.value8.GetValueOrDefault();

      LTime_calculated = mvalue.value9.GetValueOrDefault();
      LTime            = mvalue.value10.GetValueOrDefault();

      Lum_calculated   = mvalue.value11.GetValueOrDefault();
      Lum              = mvalue.value12.GetValueOrDefault();
      
      if (Id == OswMeasTypesType.MiejscePracyOgolne || Id == OswMeasTypesType.MiejscePracyObszarZadania)
      { 
        // The stored number is truncated to int before the enum cast, so 2.0 becomes 2 and maps to
        // the member with value 2.
        CorrectionCause   = (OswCorrectionCauseType)(int)mvalue.value13.GetValueOrDefault();
        CorrectionLevel   = (int)mvalue.value14.GetValueOrDefault();
      }
      else 
      {
        Emaxmin_calculated = mvalue.value13.GetValueOrDefault();
        Emaxmin            = mvalue.value14.GetValueOrDefault();
      }
      
      Ku_calculated       = mvalue.value15.GetValueOrDefault();
      Ku                  = mvalue.value16.GetValueOrDefault();
    }


  }
}
