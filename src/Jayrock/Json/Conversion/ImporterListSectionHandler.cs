using Jayrock.Configuration;

namespace Jayrock.Json.Conversion
{
    #region ImporterListSectionHandler Class

    /// <summary>
    /// Provides support for handling a configuration section that
    /// provides a list of IImporter type definitions.
    /// </summary>

    internal sealed class ImporterListSectionHandler :
        TypeListSectionHandler
    {
        /// <summary>
        /// Passes the entry name "importer" and the IImporter type to the shared type-list base
        /// handler.
        /// </summary>
        public ImporterListSectionHandler() :
            base("importer", typeof(IImporter)) { }

    }
    #endregion
}
