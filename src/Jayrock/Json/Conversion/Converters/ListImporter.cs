using System.Collections;

using Jayrock.Json;

namespace Jayrock.Json.Conversion.Converters
{
    /// <summary>
    /// Imports a JSON array as a <see cref="IList"/> where every 
    /// element is mapped one-to-one to the <b>Add</b> method of the 
    /// instance.
    /// </summary>

    public class ListImporter : ImportAwareImporter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListImporter"/> class.
        /// </summary>

        public ListImporter() : 
            base(typeof(IList)) { }

        /// <summary>
        /// Creates an instance of the importable object that will then 
        /// be populated using <see cref="ImportAwareImporter.DoImport"/>.
        /// </summary>
        /// <returns>
        /// The newly created <see cref="IList"/> object instance.
        /// </returns>
        /// <remarks>
        /// This implementation returns a new <see cref="JsonArray"/>.
        /// </remarks>

        protected override IJsonImportable CreateObject()
        {
            // Each import gets a fresh JsonArray, so no state carries over between imports. It
            // must implement IJsonImportable to be returned here.
            return new JsonArray();
        }
    }
}
