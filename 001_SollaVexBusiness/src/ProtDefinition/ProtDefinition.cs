using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Data;
using SollaVex.Business.Helpers;


namespace SollaVex.Business.ProtDefinition
{
    /// <summary>
    /// ProtDefinition osztály
    /// </summary>
    public class ProtDefinition : INotifyPropertyChanged
    {
        #region MyRegion

        /// <summary>
        /// _protKind változó. 
        /// A _protKind változóban kerül tárolásra a jegyzőkönyv típusa.
        /// </summary>
        private ProtKind _protKind;

        /// <summary>
        /// _showTitle változó. 
        /// A _showTitle változó határozza meg, hogy megjelenítjük-e a jegyzőkönyvön a jegyzőkönyv címét.
        /// </summary>
        private bool _showTitle;

        #endregion

        /// <summary>
        /// CanEditTitle mező.
        /// Meghatározza, hogy a jegyzőkönyv címe szerkeszthető-e.
        /// </summary>
        public bool CanEditTitle;

        /// <summary>
        /// ProtDefinition konstruktor
        /// Inicializálja a _showTitle változót a kezdőértékével.
        /// </summary>
        public ProtDefinition()
        {
            // This goes through the setter, so a new instance shows the title unless it is set
            // otherwise later.
            ShowTitle = true;
        }

        /// <summary>
        /// PropertyChanged esemény
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A PropertyChanged esemény hívása
        /// </summary>
        /// <param name="propertyName"> A tulajdonság neve. </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a listener that unsubscribes between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Beállítja a mezőt a megadott értékre, ha még nincs azon az értéken. Kiváltja a mező OnPropertyChanged-ét ha változott az érték.
        /// </summary>
        /// <typeparam name="T"> Tipus, amivel a metódust használjuk. </typeparam>
        /// <param name="field"> A módosítandó mező </param>
        /// <param name="value"> A mezőnek adandó új érték </param>
        /// <param name="propertyName"> A tulajdonság neve. </param>
        /// <returns>
        /// Hamisat ad vissza, ha az érték megegyezett volna a módosítandó mező jelenlegi értékével
        /// </returns>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // When the values are equal, including both being null, the field is left alone and no
            // event is raised.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// ProtKind tulajdonság
        /// A protKind változó tárolja a jegyzőkönyv típusát.
        /// Amikor módosítjuk a tulajdonságot, akkor meghívjuk a SetField fügvényt, aminek az eredménye alapján be is állítját és informálja a többi osztályt, hogy az ProtKind módosult.
        /// </summary>
        public ProtKind ProtKind
        {
            get { return _protKind; }
            set { SetField(ref _protKind, value, nameof(ProtKind)); }
        }

        /// <summary>
        /// ShowTitle tulajdonság
        /// A ShowTitle tulajdonság határozza meg, hogy megjelenítjük-e a jegyzőkönyvön a jegyzőkönyv címét.
        /// Amikor módosítjuk a tulajdonságot, akkor meghívjuk a SetField fügvényt, aminek az eredménye alapján be is állítját és informálja a többi osztályt, hogy az ShowTitle módosult.
        /// </summary>
        public bool ShowTitle
        {
            get { return _showTitle; }
            set { SetField(ref _showTitle, value, nameof(ShowTitle)); }
        }

        /// <summary>
        /// Columns tulajdonság
        /// A Columns tulajdonság tárolja el a jegyzőkönyvön lévő oszlopokat.
        /// Egy ObservableCollection típusú változóban kerülnek eltárlásra.
        /// </summary>
        public ObservableCollection<ProtColumn> Columns { get; set; }

        /// <summary>
        /// GetColumnLegend metódus
        /// </summary>
        /// <param name="fieldName"> A mező neve </param>
        /// <returns> 
        /// Visszaadja a megadott mezőhöz tartozó oszlop fejlécét és jelmagyarázatát "fejléc - jelmagyarázat" alakban, vagy null-t, ha nincs ilyen oszlop.
        /// </returns>
        public string GetColumnLegend(string fieldName)
        {
            string legend = null;
            
            // When several columns share the field name, only the first is used.
            ProtColumn col = Columns.Where(e => e.FieldName == fieldName).FirstOrDefault();
            if (col != null)
            {
                // With Header "A" and LegendText "B" the result is "A - B". A null LegendText
                // gives "A - ".
                legend = $"{col.Header} - {col.LegendText}";
            }

            return legend;
        }

        /// <summary>
        /// A Define metódus ismeri az összes ProtDefineBase-ből származó osztályt.
        /// </summary>
        /// <param name="protKind"> A jegyzőkönyvtipus kódja. </param>
        /// <param name="netId"> A hálózat azonosítója </param>
        /// <param name="kableFelv"> A kábel felvétel érték </param>
        /// <param name="appSettings"> Az AppSings típusú változó, ami a elvégzett beállítások adaja. </param>
        /// <param name="serialized"> A serialized típusú változó tárolja el a szoftverben elvégzett beállításokat. </param>
        /// <returns> A  protDefinition változót adja vissza, ami tartalmazza a megadott paraméterek alapján készült jegyzőkönyvtervet. </returns>
        public static ProtDefinition Define(int? protKind, int? netId, int? kableFelv, AppSettings appSettings, string serialized = null)
        {
            // Visszatérési érték a protDefinition változóban lévő adatszerkezet leírása
            ProtDefinition protDefinition = null;

            // Megpróbáljuk betölteni a serialized változókban eltárolt beállításokat.
            // Ha a serialized változó nem null, akkor deserializáljuk és visszatérünk a beállításokkal.
            if (serialized != null)
            {
                // Deszerializálás az serialized változóban tárolt adatból.
                protDefinition = SerializationHelper.DeserializeXml<ProtDefinition>(serialized);
                // When deserialization returns null, the saved XML is ignored and the runtime
                // settings are tried next.
                if (protDefinition != null)
                    return protDefinition;
            }

            // Ha a futásidejű beállításokban van tárolt definíció, akkor abból deserializálunk és return-ölünk
            string defString = appSettings.RuntimeSettings.GetProtDefinition(protKind, netId);
            if (defString != null)
            {
                protDefinition = SerializationHelper.DeserializeXml<ProtDefinition>(defString);
                // When this gives null too, the column set is generated from the report kind.
                if (protDefinition != null)
                    return protDefinition;
            }

            // Ha nem ismeretes a jegyzőkönyvtipuse (nem kódtábla érték), vagy kézi generálás, akkor nem lehet definiálni a jegyzőkönyvet.
            if (protKind == null || protKind >= 1000)
                return null;

            // A visszatérési értékhez létrehozunk egy minimális mezőkészletet, a következő generátor metódus feltölti a mezőket.
            protDefinition = new ProtDefinition
            {
                ProtKind = (ProtKind)protKind.Value,
            };

            List<ProtDefineBase> protDefinesList = new List<ProtDefineBase>();
            // Only the assembly that holds ProtDefineBase is searched, and only concrete
            // subclasses are taken. A generator class in any other assembly is never found.
            Type[] protDefineTypes = System.Reflection.Assembly.GetAssembly(typeof(ProtDefineBase))	
                .GetTypes()
                .Where(myType => myType.IsClass && !myType.IsAbstract && myType.IsSubclassOf(typeof(ProtDefineBase)))
                .ToArray();

            foreach (Type myType in protDefineTypes)
            {
                // A generator is created anew for every kind on every call, so each class needs a
                // public parameterless constructor, or Activator.CreateInstance throws.
                protDefinesList.Add((ProtDefineBase)Activator.CreateInstance(myType));
            }

            // SingleOrDefault throws InvalidOperationException when two generators report the same
            // ProtKind, so each kind may have at most one generator class.
            ProtDefineBase actualDefine = protDefinesList.SingleOrDefault(x => x.ProtKind == protDefinition?.ProtKind);

            if (actualDefine == null)
            {
                // Any kind below 1000 that reaches this point without a matching generator ends in
                // an exception rather than a null result.
                throw new Exception(string.Format("ProtGenerator for {0} not implemented", protDefinition?.ProtKind));
            }

            // A missing netId falls back to 2 and a missing kableFelv to 0. The generator fills
            // the columns of the instance it is given.
            actualDefine?.ProtDefine(protDefinition, netId ?? 2, kableFelv ?? 0, appSettings);

            return protDefinition;
        }
    }
}
