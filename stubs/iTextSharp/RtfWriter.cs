// Adapter for iTextSharp.LGPLv2.Core: iTextSharp 4.x's RTF writer iTextSharp.text.rtf.RtfWriter is
// RtfWriter2 in the package.
using System.IO;

namespace iTextSharp.text.rtf
{
    public class RtfWriter : RtfWriter2
    {
        protected RtfWriter(Document doc, Stream os) : base(doc, os)
        {
        }

        public static new RtfWriter GetInstance(Document doc, Stream os)
        {
            return new RtfWriter(doc, os);
        }
    }
}
