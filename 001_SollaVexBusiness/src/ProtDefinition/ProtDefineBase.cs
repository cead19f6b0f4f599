using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// Bazowa definicja protokołu
    /// </summary>
    public abstract class ProtDefineBase {
        /// <summary>
        /// Set by ProtDefine before DefineColumns runs; derived classes read it for print widths
        /// and fall back to defaults when it is null.
        /// </summary>
        public ApplicationSettings.AppSettings _appSettings;

        /// <summary>
        /// ID pomiaru
        /// </summary>
        public abstract int NetId { get; set; }
        /// <summary>
        /// Rodzaj danych pomiarowych
        /// </summary>
        public abstract ProtKind ProtKind { get; }

        /// <summary>
        /// Wykonaj definicję protokołu
        /// </summary>
        /// <param name="protDefinition"></param>
        /// <param name="netId"></param>
        /// <param name="kableFelv"></param>
        public abstract void ProtDefine(ProtDefinition protDefinition, int netId, int kableFelv, ApplicationSettings.AppSettings appSettings);
        /// <summary>
        /// Definiowanie kolumn
        /// </summary>
        /// <param name="protDefinition"></param>
        public abstract void DefineColumns(ProtDefinition protDefinition);

    }
}
