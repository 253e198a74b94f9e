/*
 * Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word), which needs Word and COM:
 * only what CommonLibrary.ReadWordDocument uses. Documents.Open reads the .docx that FileName
 * names with the Open XML SDK and makes it the active document; its Content.Text is the
 * document's text, each paragraph ended by "\r", as Word gives it.
 */
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        private readonly Documents documents;

        public Application()
        {
            documents = new Documents(this);
        }

        public Documents Documents
        {
            get { return documents; }
        }

        public Document ActiveDocument { get; internal set; }

        // Runs no Word process and holds no open document, so nothing is left to end.
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            StringBuilder text = new StringBuilder();
            using (WordprocessingDocument package = WordprocessingDocument.Open((string)FileName, false))
            {
                foreach (Paragraph paragraph in package.MainDocumentPart.Document.Body.Descendants<Paragraph>())
                {
                    text.Append(paragraph.InnerText).Append('\r');
                }
            }
            application.ActiveDocument = new Document(new Range(text.ToString()));
            return application.ActiveDocument;
        }
    }

    public interface _Document
    {
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Document : _Document
    {
        private readonly Range content;

        internal Document(Range content)
        {
            this.content = content;
        }

        public Range Content
        {
            get { return content; }
        }

        // Open read the whole package and closed it, so nothing is left to release.
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Range
    {
        private readonly string text;

        internal Range(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
        }
    }
}
