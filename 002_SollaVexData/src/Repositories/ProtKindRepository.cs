/*
 * Turns a set of protocol kinds into the list of legal acts and standards that apply to them.
 * getNorms builds a fixed catalog of norm entries keyed by reference string and picks the entries
 * for one kind. GetNormList merges the picks for every kind into one list with no repeated
 * reference. Nothing here reads or writes the database, so these methods can be called without a
 * saved context.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Business.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace SollaVex.Data.Repositories
{
    public class ProtKindRepository : Repository<p_kind>, IProtKindRepository
    {
        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public ProtKindRepository(ProtonContext context) : base(context) { }

        /// <summary>
        /// The reference strings serve as keys: getNorms looks entries up by them, and GetNormList
        /// treats two norms with the same reference as one entry.
        /// </summary>
        private const string REF_PRAWO_BUDOWLANE = "Prawo-Budowlane";
        private const string REF_PRAWO_ENERGETYCZNE = "Prawo-Energetyczne";
        private const string REF_PRAWO_O_MIARACH = "Prawo-o-miarach";
        private const string REF_MINISTER_BHP = "Dz.U.1997.129.844";
        private const string REF_MINISTER_BHP_ENERGETYCZNE = "Dz.U.2021.1210";
        private const string REF_MINISTER_WYMAGANIA_PSYCHOFIZYCZNE = "Dz.U.1996.62.287";
        private const string REF_MINISTER_KWALIFIKACJE = "Dz.U.2022.1392";
        private const string REF_MINISTER_WARUNKI_TECHNICZNE = "Dz.U.2002.75.690";
        private const string REF_PN_HD_60364 = "PN-HD-60364";
        private const string REF_PN_HD_60364_6 = "pn-hd-60364-6-2016-07";
        private const string PN_IEC_60050_195 = "pn-iec-60050-195-2001";
        private const string PN_IEC_60050_826 = "pn-iec-60050-826-2007";

        /// <summary>
        /// Output order follows the input kinds, then the order in which getNorms adds entries for
        /// each kind. For example, passing odbiorczy_rsuodc and then odbiorowy_linii_kablowych_nn
        /// yields four plus four norms. None of those references overlap, so the result has 8
        /// entries. Passing the same kind twice adds nothing the second time, and an empty list
        /// gives an empty result.
        /// </summary>
        public List<norm> GetNormList(List<ProtKind> protKinds)
        {
            var normList = new List<norm>();

            foreach (ProtKind protKind in protKinds)
            {
                // Any scans the list gathered so far by reference, so the first norm seen for a
                // reference is kept and later duplicates are dropped. Each getNorms call builds
                // new norm objects, so reference equality is the only usable test here.
                foreach (norm norm in getNorms(protKind))
                    if (normList.Any(e => e.reference == norm.reference) == false)
                        normList.Add(norm);
            }
            return normList;
        }

        /// <summary>
        /// The catalog is rebuilt as new objects on every call. A caller that edits a returned norm
        /// does not change what later calls return.
        /// </summary>
        private List<norm> getNorms(ProtKind pKind)
        {
            List<norm> norm = new List<norm>
            {
                new norm{  reference = REF_PRAWO_BUDOWLANE,title = "Ustawa z dnia 07.07.1994 r. Prawo budowlane z późniejszymi zmianami"},
                new norm{  reference = REF_PRAWO_ENERGETYCZNE,title = "Ustawa z dnia 10.04.1997 r. Prawo energetyczne z późniejszymi zmianami"},
                new norm{  reference = REF_MINISTER_BHP,title = "Rozporządzenia MPiPS z dnia 26.09.1997 r. w sprawie ogólnych przepisów bezpieczeństwa i higieny pracy - Dz.U. nr 129 z 1997 r. poz. 844"},
                new norm{  reference = REF_MINISTER_BHP_ENERGETYCZNE,title = "Rozporządzenie Ministra Energii z dnia 28 sierpnia 2019 r. w sprawie bezpieczeństwa i higieny pracy przy urządzeniach energetycznych – Dz.U. z 2021 r. poz. 1210"},
                new norm{  reference = REF_MINISTER_WYMAGANIA_PSYCHOFIZYCZNE,title = "Rozporządzenia MIPS z dnia 28.05.1996 r. w sprawie rodzajów prac wymagających szczególnej sprawności psychofizycznej - Dz.U. nr 62 z 1996 r. poz. 287"},
                new norm{  reference = REF_MINISTER_KWALIFIKACJE,title = "Rozporządzenie Ministra Klimatu i Środowiska z dnia 1 lipca 2022 r.w sprawie szczegółowych zasad stwierdzania posiadania kwalifikacji przez osoby zajmujące się eksploatacją urządzeń, instalacji i sieci - Dz.U.z 2022 r.poz. 1392"},
                new norm{  reference = REF_MINISTER_WARUNKI_TECHNICZNE,title = "Rozporządzenie Ministra Infrastruktury z dnia 12 kwietnia 2002 r.w sprawie warunków technicznych, jakim powinny odpowiadać budynki i ich usytuowanie z późniejszymi zmianami(Dz.U. 2015 poz. 1422, Dz.U. 2019 poz. 1065, Dz.U. 2022 poz. 1225)"},
                new norm{  reference = REF_PRAWO_O_MIARACH,title = "Ustawa z dnia 11 maja 2001 r.Prawo o miarach z późniejszymi zmianami(Dz.U. 2001 nr 63 poz. 636)"},
                new norm{  reference = REF_PN_HD_60364,title = "PN-HD-60364 Instalacje elektryczne w obiektach budowlanych(norma wieloarkuszowa)."},
                new norm{  reference = REF_PN_HD_60364_6,title = "PN-HD 60364-6:2016-07 Instalacje elektryczne niskiego napięcia - Część 6. Sprawdzenie."},
                new norm{  reference = PN_IEC_60050_195,title = "PN-IEC 60050-195:2001 Międzynarodowy słownik terminologiczny elektryki. Uziemienia i ochrona przeciwporażeniowa"},
                new norm{  reference = PN_IEC_60050_826,title = "PN-IEC 60050-826:2007 Międzynarodowy słownik terminologiczny elektryki. Część 826: Instalacje elektryczne"},
            };

            // This list gets the catalog entries chosen for pKind, in the order the case adds
            // them.
            List<norm> normlist = new List<norm>();
            // Only odbiorczy_rsuodc and odbiorowy_linii_kablowych_nn add entries. Every other
            // listed kind, and any value that falls to default, leaves normlist empty, so getNorms
            // returns an empty list for them.
            switch (pKind)
            {
                case ProtKind.odbiorczy_rsuodc:
                    // FirstOrDefault yields null if no catalog entry carries the reference, and
                    // that null would be added to the list. The filter on the return line removes
                    // such entries.
                    normlist.Add(norm.Where(e => e.reference == REF_MINISTER_BHP).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_MINISTER_KWALIFIKACJE).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_MINISTER_WYMAGANIA_PSYCHOFIZYCZNE).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_PRAWO_O_MIARACH).FirstOrDefault());
                    break;
                case ProtKind.odbiorowy_linii_kablowych_nn:
                    normlist.Add(norm.Where(e => e.reference == REF_PRAWO_BUDOWLANE).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_MINISTER_WARUNKI_TECHNICZNE).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_PRAWO_ENERGETYCZNE).FirstOrDefault());
                    normlist.Add(norm.Where(e => e.reference == REF_MINISTER_BHP_ENERGETYCZNE).FirstOrDefault());
                    break;
                case ProtKind.odbiorowy_linii_napowietrznych_nn:
                    break;
                case ProtKind.odbiorowy_linii_napowietrznych15kV:
                    break;
                case ProtKind.odbiorowy_stacji_transformatorowej:
                    break;
                case ProtKind.protokol_przyjecia_linii_kablowej_nn:
                    break;
                case ProtKind.protokol_przyjecia_linii_napowietrznej_nn:
                    break;
                case ProtKind.protokol_przyjecia_linii_napowietrznej_15kV:
                    break;
                case ProtKind.protokol_przyjecia_stacji_transformatorowej:
                    break;
                case ProtKind.protokol_pomiaru_linii_kablowej_dc:
                    break;
                case ProtKind.protokol_pomiaru_linii_kablowej_nn:
                    break;
                case ProtKind.protokol_pomiaru_linii_napowietrznej_dc:
                    break;
                case ProtKind.protokol_pomiaru_linii_napowietrznej_nn:
                    break;
                case ProtKind.protokol_pomiaru_linii_napowietrznej15kV_dc:
                    break;
                case ProtKind.protokol_pomiaru_linii_napowietrznej15kV_sn:
                    break;
                case ProtKind.protokol_pomiaru_stacji_transformatorowej_dc:
                    break;
                case ProtKind.protokol_pomiaru_stacji_transformatorowej_sn:
                    break;
                case ProtKind.protokol_pomiaru_instalacji_odgromowej:
                    break;
                case ProtKind.protokol_pomiaru_instalacji_trakcyjnej_dc:
                    break;
                case ProtKind.protokol_pomiaru_instalacji_trakcyjnej_sn:
                    break;
                case ProtKind.protokol_pradow_zwarciowych:
                    break;
                case ProtKind.protokol_pomiaru_transformatora_mocy:
                    break;
                case ProtKind.protokol_pomiaru_silnika_dc_sn:
                    break;
                case ProtKind.protokol_pomiaru_silnika_ac_sn:
                    break;
                case ProtKind.protokol_pomiaru_generatora:
                    break;
                case ProtKind.protokol_roboczy_pomiarow_dc:
                    break;
                case ProtKind.protokol_roboczy_pomiarowy_sn:
                    break;
                case ProtKind.protokol_roboczy_pomiarowy_nn:
                    break;
                case ProtKind.protokol_roboczy_badan_odbiorczych_sn:
                    break;
                case ProtKind.protokol_roboczy_badan_odbiorczych_nn:
                    break;
                case ProtKind.protokol_nn_likwidacja_zagrozen:
                    break;
                case ProtKind.ustalenie_warunkow_dostepu:
                    break;
                default:
                    break;
            }
            // Dropping nulls keeps GetNormList from reading reference on a missing entry, which
            // would throw inside its Any check.
            return normlist.Where(e => e != null).ToList();
        }
    }
}
