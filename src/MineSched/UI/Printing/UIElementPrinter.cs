/*
 * Queues printable elements and lays them out into one composite print document, tracking the
 * height used in each page section to decide where page breaks go. Elements are queued with Add or
 * AddRange. CreateDocument applies the orientation, restricts the preview toolbar and builds the
 * root link through CreateDocumentRootLink. That method adds an optional title and spacing, then
 * builds a link for each element and measures it against the space left in the current section. It
 * then either opens a new section with a page break or adds spacing and appends the link. Dispose
 * clears the sections and disposes the printing system, leaving the queued elements untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using MineSched.UI.Core.Properties;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Printing
{
    public class UIElementPrinter : IDisposable
    {
        /// <summary>
        /// This gap follows the title when no title page is used and separates items on the same
        /// page. It is counted into the section's used space.
        /// </summary>
        public const int TitleTrailingSpace = 20;

        // The PrintingSystem component
        private PrintingSystem ps;
            
        // One entry per document section; the last one is the current section.
        private List<SectionContent> documentSections;
        private PrintingSettings settings;

        // The printable items which are waiting to be rendered.
        private List<IPrintableUIElement> printableElements;

        public UIElementPrinter(PrintingSettings settings)
        {
            this.settings = settings;
            documentSections = new List<SectionContent>();
            ps = new PrintingSystem();
            printableElements = new List<IPrintableUIElement>(); 
        }

        protected PrintingSystem PrintingSystem { get { return ps; } }

        protected PrintingSettings PrintingSettings { get { return settings; } }

        /// <summary>
        /// This returns null after Dispose, or when no section has been added yet.
        /// </summary>
        private SectionContent CurrentSection
        {
            get
            {
                if (documentSections == null) { return null; }
                return documentSections.LastOrDefault();
            }
        }

        public void Add(IPrintableUIElement printableItem)
        {
            // Null items are dropped silently.
            if (printableItem != null)
            {
                printableElements.Add(printableItem);
            }
        }

        public void AddRange(IEnumerable<IPrintableUIElement> printableItems)
        {
            // A null sequence throws, because foreach enumerates it directly.
            foreach (IPrintableUIElement printableItem in printableItems)
            {
                Add(printableItem);
            }
        }

        public virtual void Dispose()
        {
            documentSections.Clear();
            documentSections = null;
            ps.Dispose();
        }

        // Create document root link.
        protected virtual LinkBase CreateDocument()
        {
            // The orientation is applied to the page settings before the root link is built and
            // measured.
            ps.PageSettings.Landscape = (settings.Orientation == PrintingSettings.PageOrientation.Landscape);
            CustomisePrintPreview();
            CompositeLink documentRootLink = CreateDocumentRootLink();
            documentRootLink.CreateDocument(ps);

            // Ensure that the initial page settings are correct.
            PrinterSettingsUsing pSettings = new PrinterSettingsUsing();
            // Margins and paper kind come from the default printer, but landscape does not, so the
            // orientation chosen from the settings is kept.
            pSettings.UseLandscape = false;
            pSettings.UseMargins = true;
            pSettings.UsePaperKind = true;
            ps.PageSettings.AssignDefaultPrinterSettings(pSettings);
            documentRootLink.PrintingSystem.PageSettings.AssignDefaultPrinterSettings(pSettings);
            return documentRootLink;
        }

        protected virtual void CustomisePrintPreview()
        {
            ps.PreviewFormEx.PrintBarManager.AllowQuickCustomization = false;
            ps.PreviewFormEx.PrintBarManager.AllowCustomization = false;
            // Every command listed here is hidden in the preview.
            ps.SetCommandVisibility(
                        PrintingSystemCommand.Print,
                        PrintingSystemCommand.PrintDirect,
                        PrintingSystemCommand.ClosePreview,
                        PrintingSystemCommand.ShowPreview,
                        PrintingSystemCommand.SendPageLayout,
                        PrintingSystemCommand.ShowClose,
                        PrintingSystemCommand.ExportFile,
                        PrintingSystemCommand.SendPdfFile,
                        PrintingSystemCommand.PageSetup,
                        PrintingSystemCommand.ShowPrintStatusDialog,
                        PrintingSystemCommand.CancelPrint,
                        CommandVisibility.None);
        }

        protected virtual void ConfigureHeaderFooter(LinkBase link)
        {
            // The link must carry a PageHeaderFooter; otherwise phf is null and the next line
            // throws.
            PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;

            // The header cells hold the version on the left, nothing in the centre and the printed
            // date on the right. The footer shows only the page number, on the right.
            phf.Header.Content.Clear();
            phf.Header.Content.Add(Localizer.Format(() => Resources.MineSched_Version_Format, PrintingSettings.ProductVersionString));
            phf.Header.Content.Add(string.Empty);
            phf.Header.Content.Add(Localizer.Format(() => Resources.Print_Preview_Date_Printed));
            phf.Header.LineAlignment = BrickAlignment.Center;

            phf.Footer.Content.Clear();
            phf.Footer.Content.Add(string.Empty);
            phf.Footer.Content.Add(string.Empty);
            phf.Footer.Content.Add(Localizer.Format(() => Resources.Print_Preview_Page_Number));
            phf.Footer.LineAlignment = BrickAlignment.Center;
        }

        protected CaptionLink CreateTitle()
        {
            var title = new CaptionLink(settings.Title, this.PrintingSettings.TitleAppearance);
            // This font replaces whatever font the title appearance supplied.
            title.Appearance.Font = new Font("Segoe UI", 14, FontStyle.Bold, GraphicsUnit.Point);
            return title;
        }

        protected CompositeLink CreateDocumentRootLink()
        {
            // Pending UI messages are processed during the build, here and between items.
            Application.DoEvents();

            var compositeLink = new CompositeLink(ps);
            compositeLink.Landscape = (settings.Orientation == PrintingSettings.PageOrientation.Landscape);
            ConfigureHeaderFooter(compositeLink);

            // Add a new section, as we are basically starting a new doc.
            documentSections.Clear();
            AddNewSection();

            // This is measured once, before the title is added, so every element is first sized
            // against the full client page rather than the space left over.
            Size clientPageSize = CurrentSection.GetAvailablePageSize(ps);

            // If there is a title, add this first.
            if (!string.IsNullOrEmpty(settings.Title))
            {
                var title = CreateTitle();
                compositeLink.Links.Add(title);
                CurrentSection.SpaceUsed += title.Height;
            }

            bool startNewPage = false;

            // Add more space after title if no title page is used.
            if (!settings.UseTitlePage)
            {
                var emptySpace = new EmptySpaceLink() { Width = 0, Height = TitleTrailingSpace };
                compositeLink.Links.Add(emptySpace);
                CurrentSection.SpaceUsed += TitleTrailingSpace;
            }

            int itemNo = 0;
            foreach (var element in this.printableElements)
            {
                // Determine if the item needs to start on a new page.
                if (settings.UseTitlePage || (itemNo == 0 && (documentSections.Count > 1)) || (itemNo > 0 && StartNewPageForItem(element)))
                {
                    startNewPage = true;
                }

                // Building the link may resize the element if it allows resizing.
                var link = new PrintableUIElementLink(element, ps, settings, clientPageSize);
                Application.DoEvents();

                if (startNewPage == false)
                {
                    // We can now determine if the image will fit in the space left on the page.
                    var itemSize = link.GetRequiredSize();
                    int reqSpace = itemSize.Height;
                    // Any item after the first must also fit the spacing placed before it.
                    if (itemNo > 0) { reqSpace += TitleTrailingSpace; }
                    // Example: a page height of 1000 gives 996 free. A title of 30, plus 20 of
                    // spacing after it and 20 before the first item, leaves 926 once a first item
                    // of 900 needs fitting, so it fits. After that item, 26 remain, and a second
                    // item of 300 needs 320, so it goes to a new page.
                    if (reqSpace > CurrentSection.GetAvailablePageSize(ps).Height)
                    {
                        // If the report is not the first thing on the page, then
                        // we will start a new page and resize it to fit on there.
                        if (itemNo > 0)
                        {
                            startNewPage = true;
                        }
                        else
                        {
                            // Shrink report to fit available space.
                            Size availableSize = CurrentSection.GetAvailablePageSize(ps) - new Size(0, CaptionLink.DefaultHeight);
                            link = new PrintableUIElementLink(element, ps, settings, availableSize);
                        }
                    }
                }

                // A new section starts with zero space used and the counter restarts with this
                // item, so the next item is treated as second on the page.
                if (startNewPage)
                {
                    // add a new section.
                    AddNewSection();
                    // The new section starts at zero, and only this link's height is added to it.
                    link.StartNewPage = true;
                    startNewPage = false;
                    itemNo = 1;
                }
                else
                {
                    // Each item placed without a break is preceded by the spacing, including the
                    // first.
                    itemNo++;
                    // Add space between items.
                    var emptySpace = new EmptySpaceLink() { Width = 0, Height = TitleTrailingSpace };
                    compositeLink.Links.Add(emptySpace);
                    CurrentSection.SpaceUsed += TitleTrailingSpace;
                }
                
                // Finally, add this report to the document.
                compositeLink.Links.Add(link);
                // The link's height counts its caption and 4-pixel margin.
                CurrentSection.SpaceUsed += link.GetRequiredSize().Height;
                Application.DoEvents();
            }

            ps.Links.Add(compositeLink);
            return compositeLink;
        }

        /// <summary>
        /// Subclasses can override this page-break decision, which reads the element's own flag by
        /// default. It is consulted only for items after the first on a page.
        /// </summary>
        protected virtual bool StartNewPageForItem(IPrintableUIElement item)
        {
            return item.StartNewPage;
        }

        private void AddNewSection()
        {
            documentSections.Add(new SectionContent());
        }
    }
}
