/*
 * Prints a laid-out WPF element as a FixedDocument of equal pages. The element is shrunk to the
 * printable width if it is wider, and never enlarged. It is then cut into horizontal slices, each
 * one page high, and each slice is painted into a page-sized rectangle through a VisualBrush.
 * ActualWidth and ActualHeight set the scale and the page count, so the element must already be
 * measured and arranged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Survey
{
    /// <summary>
    /// Prints a visual element across as many pages as its height needs, scaled down to the
    /// printable width when it is wider.
    /// </summary>
    public static class VisualPrinter
    {
        public static void PrintAcrossPages(PrintDialog printDialog, FrameworkElement element)
        {
            if (element == null) return;

            double pageWidth = printDialog.PrintableAreaWidth;
            double pageHeight = printDialog.PrintableAreaHeight;
            // The scale is at most 1: a 1600-wide element on an 800-wide page gives 0.5, while a
            // narrower element prints at full size.
            double scale = Math.Min(1, pageWidth / element.ActualWidth);
            // The height of the element that one page shows.
            double sliceHeight = pageHeight / scale;
            // Example: page height 1000 and scale 0.5 give slices 2000 high, so an element 4500
            // high needs Ceiling(2.25) = 3 pages, and the last page is only partly filled.
            int pages = (int)Math.Ceiling(element.ActualHeight / sliceHeight);

            var document = new FixedDocument();
            for (int i = 0; i < pages; i++)
            {
                var slice = new Rectangle
                {
                    Width = pageWidth,
                    Height = pageHeight,
                    Fill = new VisualBrush(element)
                    {
                        Stretch = Stretch.Fill,
                        ViewboxUnits = BrushMappingMode.Absolute,
                        Viewbox = new Rect(0, i * sliceHeight, pageWidth / scale, sliceHeight),
                        ViewportUnits = BrushMappingMode.Absolute,
                        Viewport = new Rect(0, 0, pageWidth, pageHeight)
                    }
                };
                var page = new FixedPage { Width = pageWidth, Height = pageHeight };
                page.Children.Add(slice);
                document.Pages.Add(new PageContent { Child = page });
            }
            printDialog.PrintDocument(document.DocumentPaginator, "Odpovědi respondenta");
        }
    }
}
