/*
 * Imports a JSON string as a Guid, trimming whitespace first and rethrowing malformed text as a
 * JsonException wrapping the FormatException.
 */
using System;

namespace Jayrock.Json.Conversion.Converters
{
	public sealed class GuidImporter : ImporterBase
	{
		public GuidImporter() : base(typeof(Guid) ) {}

		protected override object ImportFromString(ImportContext context, JsonReader reader)
		{
			try {
				return ReadReturning(reader, new Guid(reader.Text.Trim()));
			} catch( FormatException e ) {
				throw new JsonException(e.Message, e);
			}
		}
	}
}
