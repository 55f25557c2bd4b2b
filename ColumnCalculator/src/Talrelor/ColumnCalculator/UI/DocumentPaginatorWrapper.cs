/*
 * Wraps a DocumentPaginator to add page margins and a header. The constructor shrinks the inner
 * paginator's page size by the margin on each side. GetPage takes each inner page, draws the title
 * and date above it, shifts the whole page by the margin and reports it at the full page size.
 * Page count, validity, source and PageSize all pass straight through to the inner paginator, so
 * PageSize reads as the content size, not the full page.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Lays another paginator's pages out inside a margin and writes a header with the title and
    /// the date in the top margin of each page.
    /// </summary>
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        private readonly DocumentPaginator paginator;
        private readonly Size pageSize;
        private readonly Size margin;
        private readonly string title;
        private readonly string date;

        public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin, string title, string date)
        {
            this.paginator = paginator;
            this.pageSize = pageSize;
            this.margin = margin;
            this.title = title;
            this.date = date;
            // The margin is taken from both sides. For example, an 816 x 1056 page with a 48 x 48
            // margin gives the inner paginator a 720 x 960 area.
            this.paginator.PageSize = new Size(pageSize.Width - margin.Width * 2, pageSize.Height - margin.Height * 2);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage page = this.paginator.GetPage(pageNumber);

            DrawingVisual header = new DrawingVisual();
            using (DrawingContext context = header.RenderOpen())
            {
                // PixelsPerDip comes from the header visual, so the text is measured at the
                // display scale it renders at.
                FormattedText text = new FormattedText(this.title + "    " + this.date, CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, new Typeface("Segoe UI"), 12, Brushes.Black,
                    VisualTreeHelper.GetDpi(header).PixelsPerDip);
                // Drawn just above the content, inside the top margin.
                context.DrawText(text, new Point(0, -text.Height - 2));
            }

            ContainerVisual newPage = new ContainerVisual();
            newPage.Children.Add(header);
            newPage.Children.Add(page.Visual);
            // The translation moves the header and the content together. The header's negative y
            // then places it inside the top margin instead of off the page.
            newPage.Transform = new TranslateTransform(this.margin.Width, this.margin.Height);

            // The bleed and content boxes are shifted by the same margin, so they line up with the
            // translated visual.
            return new DocumentPage(newPage, this.pageSize, Move(page.BleedBox), Move(page.ContentBox));
        }

        public override bool IsPageCountValid
        {
            get { return this.paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return this.paginator.PageCount; }
        }

        public override Size PageSize
        {
            get { return this.paginator.PageSize; }
            // Setting PageSize replaces the inner content size directly; the margin is not
            // subtracted again.
            set { this.paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return this.paginator.Source; }
        }

        private Rect Move(Rect rect)
        {
            // Rect.Empty is passed through unchanged rather than being offset like a real
            // rectangle.
            if (rect.IsEmpty)
            {
                return rect;
            }
            return new Rect(rect.Left + this.margin.Width, rect.Top + this.margin.Height, rect.Width, rect.Height);
        }
    }
}
