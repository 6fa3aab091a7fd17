/*
 * Renders an ASP.NET control to HTML and writes that markup as a single JSON string. ExportValue
 * hands the control to ExportControl, which renders into an in-memory StringWriter through an
 * HtmlTextWriter supplied by GetHtmlWriter. Inside a web request, the writer type comes from the
 * requesting browser's TagWriter. Otherwise a plain HtmlTextWriter is used.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Web.UI;

namespace Jayrock.Json.Conversion.Converters {
    
    public sealed class ControlExporter : ExporterBase {

        public ControlExporter() : this(typeof(Control)) {}
        
        public ControlExporter(Type inputType) : base(inputType) {}
        
        protected override void ExportValue(ExportContext context, object value, JsonWriter writer) {
            Debug.Assert(value is Control);
            ExportControl((Control) value, writer);
        }
        
        private static void ExportControl(Control control, JsonWriter writer) {

            Debug.Assert(control != null);
            Debug.Assert(writer != null);

            StringWriter invariantWriter = new StringWriter();
            HtmlTextWriter htmlWriter = GetHtmlWriter(invariantWriter);
            
            control.RenderControl(htmlWriter);
            writer.WriteString(invariantWriter.ToString());
        }

        private static HtmlTextWriter GetHtmlWriter(TextWriter innerWriter) {

            Debug.Assert(innerWriter != null);

            HttpContext context = HttpContext.Current;
            
            if (context != null) {
                
                Type writerType = context.Request.Browser.TagWriter;
                // The browser's TagWriter type is built with the inner writer as its only
                // constructor argument, and the cast requires that type to derive from
                // HtmlTextWriter.
                return (HtmlTextWriter) Activator.CreateInstance(writerType, new object[] { innerWriter });
            }   
            
            return new HtmlTextWriter(innerWriter);
        }
    }
}
