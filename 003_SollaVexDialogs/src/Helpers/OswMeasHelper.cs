/*
 * Builds the catalog of OswMeasType kinds that callers choose from. Each call creates a new list
 * of ten entries. The first four are MiejscePracy kinds, whose Ku and calculated UGRL, Ra and Lum
 * come from the Osw measurement settings. The last six are Awaryjne kinds with fixed reference
 * values and no settings lookup. The visibility flags on each entry mark which values apply to
 * that kind, and entries are returned in the order they are added.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Dialogs.Core;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Dialogs.Helpers
{
  /// <summary>
  /// Holds no state. GetMeasTypes reads appSettings only while building, so later settings changes
  /// show only in lists built afterwards.
  /// </summary>
  public class OswMeasHelper
  {
    // standard PN-EN 12464-1   -- Oświetlenie miejsc pracy Część 1: Miejsca pracy we wnętrzach.
    public static IEnumerable<OswMeasType> GetMeasTypes(AppSettings appSettings)
    {
      // A new list and new objects on every call, so a caller may edit an entry without affecting
      // lists returned by other calls.
      var list = new List<OswMeasType>();

      // Description, Title and ShortTitle are the same resource text, and every value except LTime
      // and Emaxmin is shown. Em, UGRL, Ra and Uy stay null. The int casts drop any fraction of a
      // settings default: a DefaultUgrl of 19.7 would give 19, while Ku is copied without a cast.
      OswMeasType mt1 = new OswMeasType()
      {
        Id = OswMeasTypesType.MiejscePracyOgolne,
        RefStandard_visible = true,
        Uy_visible = true,
        Em_visible = true,
        UGRL_visible = true,
        Ku_visible = true,
        Ra_visible = true,
        Lum_visible = true,
        LTime_visible = false,
        Emaxmin_visible = false,
        Description = $"{Resources.string_osw_dialog_meas_miejscepracyogolne}",
        Title = $"{Resources.string_osw_dialog_meas_miejscepracyogolne}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_miejscepracyogolne}",
        Ku = appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultKu ?? 1,
        UGRL_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultUgrl ?? 0),
        Ra_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultRa ?? 0),
        Lum_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultLum ?? 0),
      };
      // Ku falls back to 1 when any settings link is null. The three casts above fall back to 0,
      // the constructor default.
      list.Add(mt1);

      // Built like the first entry, except that Description and Title join the group text and the
      // area name with a dash, while ShortTitle is the area name alone. This id and
      // MiejscePracyOgolne are the two for which OswMeasType stores correction cause and level in
      // slots 13 and 14.
      OswMeasType mt2 = new OswMeasType()
      {
        Id = OswMeasTypesType.MiejscePracyObszarZadania,
        RefStandard_visible = true,
        Uy_visible = true,
        Em_visible = true,
        UGRL_visible = true,
        Ku_visible = true,
        Ra_visible = true,
        Lum_visible = true,
        LTime_visible = false,
        Emaxmin_visible = false,
        Description = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszarzadania}",
        Title = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszarzadania}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_miejscepracyobszarzadania}",
        Ku = appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultKu ?? 1,
        UGRL_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultUgrl ?? 0),
        Ra_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultRa ?? 0),
        Lum_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultLum ?? 0),
      };
      list.Add(mt2);

      // Uses the same settings defaults and flags as the entry above. Its slots 13 and 14 carry
      // Emaxmin values rather than correction data.
      OswMeasType mt3 = new OswMeasType()
      {
        Id = OswMeasTypesType.MiejscePracyObszarOtoczenia,
        RefStandard_visible = true,
        Uy_visible = true,
        Em_visible = true,
        UGRL_visible = true,
        Ku_visible = true,
        Ra_visible = true,
        Lum_visible = true,
        LTime_visible = false,
        Emaxmin_visible = false,
        Description = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszarotoczenia}",
        Title = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszarotoczenia}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_miejscepracyobszarotoczenia}",
        Ku = appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultKu ?? 1,
        UGRL_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultUgrl ?? 0),
        Ra_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultRa ?? 0),
        Lum_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultLum ?? 0),
      };
      list.Add(mt3);

      // Built the same way as MiejscePracyObszarOtoczenia, differing only in id and titles.
      OswMeasType mt4 = new OswMeasType()
      {
        Id = OswMeasTypesType.MiejscePracyObszarTla,
        RefStandard_visible = true,
        Uy_visible = true,
        Em_visible = true,
        UGRL_visible = true,
        Ku_visible = true,
        Ra_visible = true,
        Lum_visible = true,
        LTime_visible = false,
        Emaxmin_visible = false,
        Description = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszartla}",
        Title = $"{Resources.string_osw_dialog_meas_miejscepracy_group} - {Resources.string_osw_dialog_meas_miejscepracyobszartla}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_miejscepracyobszartla}",
        Ku = appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultKu ?? 1,
        UGRL_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultUgrl ?? 0),
        Ra_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultRa ?? 0),
        Lum_calculated = (int)(appSettings?.Settings?.MeasSettings?.MeasSettingsOsw?.DefaultLum ?? 0),
      };
      list.Add(mt4);

      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLS = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneZapasowe,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = false,
        Lum_visible = false,
        LTime_visible = true,
        Emaxmin_visible = false,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjne} - {Resources.string_osw_dialog_meas_awaryjnezapasowe}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjnezapasowe}",
        LTime = 60.0,
        LTime_calculated = 60.0,
        Em = 1,
      };
      // Only Em and LTime are shown, with Em 1 and both LTime values 60.0. Its Description is the
      // same literal used by every Awaryjne entry, not a Resources string.
      list.Add(mtLS);
      
      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLE = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneEwakuacyjneDrogaSrodek,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = true,
        Lum_visible = false,
        LTime_visible = true,
        Emaxmin_visible = true,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjne} - {Resources.string_osw_dialog_meas_awaryjneewakuacyjnedrogasrodek}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjneewakuacyjnedrogasrodek}",
        LTime = 60.0,
        LTime_calculated = 60.0,
        Em = 1,
        Ra = 40,
        Ra_calculated = 40,
        Emaxmin = 40
      };
      // Adds Ra and Emaxmin to the shown values: Em is 1, Ra and Ra_calculated are 40, and Emaxmin
      // is 40, while Emaxmin_calculated keeps its default of 0.
      list.Add(mtLE);

      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLE2 = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneEwakuacyjneDrogaPas,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = true,
        Lum_visible = false,
        LTime_visible = true,
        Emaxmin_visible = true,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjne} - {Resources.string_osw_dialog_meas_awaryjneewakuacyjnedrogapas}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjneewakuacyjnedrogapas}",
        LTime = 60.0,
        LTime_calculated = 60.0,
        Em = 0.5,
        Ra = 40,
        Ra_calculated = 40,
        Emaxmin = 40
      };
      // Matches the AwaryjneEwakuacyjneDrogaSrodek entry except that Em is 0.5.
      list.Add(mtLE2);

      
      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLE3 = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneEwakuacyjneStrefaOtwarta,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = true,
        Lum_visible = false,
        LTime_visible = true,
        Emaxmin_visible = true,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjne} - {Resources.string_osw_dialog_meas_awaryjneewakuacyjnestrefaotwarta}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjneewakuacyjnestrefaotwarta}",
        LTime = 60.0,
        LTime_calculated = 60.0,
        Em = 0.5,
        Ra = 40,
        Ra_calculated = 40,
        Emaxmin = 40
      };
      // Matches the AwaryjneEwakuacyjneDrogaPas entry apart from id and titles, also with Em 0.5.
      list.Add(mtLE3);

            
      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLE4 = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneEwakuacyjneStrefaWysokiegoRyzyka,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = true,
        Lum_visible = false,
        LTime_visible = true,
        Emaxmin_visible = true,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjne} - {Resources.string_osw_dialog_meas_awaryjneewakuacyjnestrefawysokiegoryzyka}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjne}",
        LTime = 60.0,
        LTime_calculated = 60.0,
        Em = 15,
        Ra = 40,
        Ra_calculated = 40,
        Emaxmin = 40
      };
      // Em is 15, and the other values match the entries above. ShortTitle is the emergency group
      // text alone rather than a kind-specific name.
      list.Add(mtLE4);

      //PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne.
      OswMeasType mtLE5 = new OswMeasType()
      {
        Id = OswMeasTypesType.AwaryjneEwakuacyjneOswietlenieUrzadzenPPOZ,
        RefStandard_visible = false,
        Uy_visible = false,
        Em_visible = true,
        UGRL_visible = false,
        Ku_visible = false,
        Ra_visible = false,
        Lum_visible = false,
        LTime_visible = false,
        Emaxmin_visible = false,
        Description = $"{"PN-EN 1838 Zastosowanie oświetlenia. Oświetlenie awaryjne."}",
        Title = $"{Resources.string_osw_dialog_meas_awaryjneewakuacyjneoswietlenieurzadzenppoz}",
        ShortTitle = $"{Resources.string_osw_dialog_meas_awaryjneewakuacyjneoswietlenieurzadzenppoz}",
        Em = 5,
      };
      // Only Em is shown, set to 5. LTime and Ra are not set, so they keep their defaults of 0 and
      // null, and Title and ShortTitle carry no group prefix.
      list.Add(mtLE5);

      // Returned as IEnumerable, but the object is the List built above, with the four
      // MiejscePracy kinds first.
      return list;
    }
  }
}
