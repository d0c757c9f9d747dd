// Stand-in for the DevExpress WinForms suite (DevExpress.XtraPrinting and DevExpress.XtraPrintingLinks): a printing
// system whose links lay their content out as bricks on pages (BrickGraphics), with a page header and footer, printed
// through a WinForms PrintDocument: PrintTool shows it in a print preview dialog. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { None, Near, Center, Far }

    public enum CommandVisibility { None, Menu, Toolbar, All }

    public enum PrintingSystemCommand
    {
        Print, PrintDirect, ClosePreview, ShowPreview, SendPageLayout, ShowClose, ExportFile, SendPdfFile, PageSetup,
        ShowPrintStatusDialog, CancelPrint
    }

    public class PrinterSettingsUsing
    {
        public bool UseLandscape { get; set; }

        public bool UseMargins { get; set; }

        public bool UsePaperKind { get; set; }
    }

    public class XtraPageSettings
    {
        public XtraPageSettings()
        {
            PaperSize = new Size(827, 1169);
            Margins = new Margins(50, 50, 60, 60);
        }

        public bool Landscape { get; set; }

        /// <summary>The paper's portrait size, in hundredths of an inch.</summary>
        public Size PaperSize { get; private set; }

        public Margins Margins { get; private set; }

        /// <summary>Takes the paper and margins the default printer has, as the settings say; none known keeps A4.</summary>
        public void AssignDefaultPrinterSettings(PrinterSettingsUsing settings)
        {
            try
            {
                var defaults = new PageSettings();
                if (settings.UsePaperKind && defaults.PaperSize != null && defaults.PaperSize.Width > 0)
                {
                    PaperSize = new Size(defaults.PaperSize.Width, defaults.PaperSize.Height);
                }
                if (settings.UseMargins && defaults.Margins != null) { Margins = defaults.Margins; }
                if (settings.UseLandscape) { Landscape = defaults.Landscape; }
            }
            catch (InvalidPrinterException)
            {
            }
        }
    }

    /// <summary>One item laid out on a page: where it goes and what paints it.</summary>
    public class Brick
    {
        public Brick(RectangleF bounds, Action<Graphics, Rectangle> paint)
        {
            Bounds = bounds;
            Paint = paint;
        }

        public RectangleF Bounds { get; private set; }

        public Action<Graphics, Rectangle> Paint { get; private set; }
    }

    /// <summary>Lays bricks out down the pages; a brick that does not fit the rest of a page starts the next.</summary>
    public class BrickGraphics
    {
        private readonly List<List<Brick>> pages = new List<List<Brick>>();
        private float offset;

        internal BrickGraphics(PrintingSystem ps) { PrintingSystem = ps; }

        public PrintingSystem PrintingSystem { get; private set; }

        /// <summary>The printable area of a page, in hundredths of an inch (the same scale as screen pixels at 100 dpi).</summary>
        public SizeF ClientPageSize
        {
            get
            {
                var settings = PrintingSystem.PageSettings;
                var paper = settings.Landscape ? new Size(settings.PaperSize.Height, settings.PaperSize.Width) : settings.PaperSize;
                return new SizeF(paper.Width - settings.Margins.Left - settings.Margins.Right,
                                 paper.Height - settings.Margins.Top - settings.Margins.Bottom - 2 * PageHeaderFooter.BandHeight);
            }
        }

        internal IList<List<Brick>> Pages { get { return pages; } }

        internal void Clear()
        {
            pages.Clear();
            offset = 0;
        }

        public void DrawBrick(SizeF size, Action<Graphics, Rectangle> paint)
        {
            if (pages.Count == 0) { pages.Add(new List<Brick>()); }
            if (offset > 0 && offset + size.Height > ClientPageSize.Height) { NewPage(); }
            pages.Last().Add(new Brick(new RectangleF(0, offset, size.Width, size.Height), paint));
            offset += size.Height;
        }

        internal void NewPage()
        {
            pages.Add(new List<Brick>());
            offset = 0;
        }
    }

    public class PageHeaderArea
    {
        public PageHeaderArea() { Content = new List<string>(); }

        /// <summary>Left, centre and right texts.</summary>
        public List<string> Content { get; private set; }

        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderFooter
    {
        internal const int BandHeight = 25;

        public PageHeaderFooter()
        {
            Header = new PageHeaderArea();
            Footer = new PageHeaderArea();
        }

        public PageHeaderArea Header { get; private set; }

        public PageHeaderArea Footer { get; private set; }

        internal static void Draw(Graphics g, PageHeaderArea area, RectangleF band)
        {
            var alignments = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            using (var font = new Font("Tahoma", 8f))
            {
                for (int i = 0; i < area.Content.Count && i < 3; i++)
                {
                    var format = new StringFormat { Alignment = alignments[i], LineAlignment = area.LineAlignment == BrickAlignment.Far ? StringAlignment.Far : area.LineAlignment == BrickAlignment.Near ? StringAlignment.Near : StringAlignment.Center };
                    g.DrawString(area.Content[i] ?? string.Empty, font, Brushes.Black, band, format);
                }
            }
        }
    }

    public class PrintBarManager
    {
        public bool AllowCustomization { get; set; }

        public bool AllowQuickCustomization { get; set; }
    }

    public class PrintPreviewFormEx
    {
        /// <summary>
        /// Nothing in this stub reads the bar manager's settings, because it never builds a
        /// DevExpress preview form. In DevExpress these flags govern whether the user can customise
        /// the preview's bars.
        /// </summary>
        public PrintPreviewFormEx() { PrintBarManager = new PrintBarManager(); }

        public PrintBarManager PrintBarManager { get; private set; }
    }

    public class LinkCollection : List<LinkBase>
    {
    }

    public class PrintingSystem : Component
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> commands = new Dictionary<PrintingSystemCommand, CommandVisibility>();

        public PrintingSystem()
        {
            PageSettings = new XtraPageSettings();
            Graph = new BrickGraphics(this);
            Links = new LinkCollection();
            PreviewFormEx = new PrintPreviewFormEx();
        }

        public XtraPageSettings PageSettings { get; private set; }

        public BrickGraphics Graph { get; private set; }

        public LinkCollection Links { get; private set; }

        public PrintPreviewFormEx PreviewFormEx { get; private set; }

        /// <summary>The header and footer of the document last made.</summary>
        internal PageHeaderFooter PageHeaderFooter { get; set; }

        public void InsertPageBreak(float position)
        {
            // The position argument is ignored here, and the content laid out after this call
            // always moves on to a fresh page. DevExpress instead inserts the break at the given
            // vertical position.
            Graph.NewPage();
        }

        public void SetCommandVisibility(params object[] commandsAndVisibility)
        {
            var visibility = (CommandVisibility)commandsAndVisibility.Last();
            foreach (var command in commandsAndVisibility.Take(commandsAndVisibility.Length - 1))
            {
                commands[(PrintingSystemCommand)command] = visibility;
            }
        }

        internal bool IsVisible(PrintingSystemCommand command)
        {
            CommandVisibility visibility;
            return !commands.TryGetValue(command, out visibility) || visibility != CommandVisibility.None;
        }

        internal int PageCount { get { return Math.Max(1, Graph.Pages.Count); } }

        /// <summary>Draws one laid-out page, with the header and footer, inside the page's margins.</summary>
        internal void DrawPage(Graphics g, Rectangle margin, int page)
        {
            var headerFooter = PageHeaderFooter ?? new PageHeaderFooter();
            PageHeaderFooter.Draw(g, headerFooter.Header, new RectangleF(margin.X, margin.Y, margin.Width, PageHeaderFooter.BandHeight));
            PageHeaderFooter.Draw(g, headerFooter.Footer, new RectangleF(margin.X, margin.Bottom - PageHeaderFooter.BandHeight, margin.Width, PageHeaderFooter.BandHeight));
            if (page >= Graph.Pages.Count) { return; }
            foreach (var brick in Graph.Pages[page])
            {
                var r = brick.Bounds;
                var target = new Rectangle((int)(margin.X + r.X), (int)(margin.Y + PageHeaderFooter.BandHeight + r.Y), (int)r.Width, (int)r.Height);
                var state = g.Save();
                g.SetClip(target);
                brick.Paint(g, target);
                g.Restore(state);
            }
        }

        /// <summary>The pages as images at 100 dpi, for a preview where no printer is installed to print through.</summary>
        internal List<Bitmap> DrawPageImages()
        {
            var settings = PageSettings;
            var paper = settings.Landscape ? new Size(settings.PaperSize.Height, settings.PaperSize.Width) : settings.PaperSize;
            var margin = new Rectangle(settings.Margins.Left, settings.Margins.Top, paper.Width - settings.Margins.Left - settings.Margins.Right,
                                       paper.Height - settings.Margins.Top - settings.Margins.Bottom);
            var images = new List<Bitmap>();
            for (int page = 0; page < PageCount; page++)
            {
                var image = new Bitmap(paper.Width, paper.Height);
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    DrawPage(g, margin, page);
                }
                images.Add(image);
            }
            return images;
        }

        /// <summary>A print document that draws the laid-out pages with their header and footer.</summary>
        internal PrintDocument CreatePrintDocument()
        {
            var document = new PrintDocument();
            document.DefaultPageSettings.Landscape = PageSettings.Landscape;
            document.DefaultPageSettings.Margins = PageSettings.Margins;
            int page = 0;
            document.BeginPrint += (s, e) => page = 0;
            document.PrintPage += (s, e) =>
            {
                DrawPage(e.Graphics, e.MarginBounds, page);
                page++;
                e.HasMorePages = page < Graph.Pages.Count;
            };
            return document;
        }
    }

    public class LinkBase : Component
    {
        public LinkBase()
        {
            PageHeaderFooter = new PageHeaderFooter();
        }

        public LinkBase(PrintingSystem ps) : this()
        {
            PrintingSystemBase = ps;
        }

        public object PageHeaderFooter { get; set; }

        public PrintingSystem PrintingSystemBase { get; protected set; }

        public PrintingSystem PrintingSystem { get { return PrintingSystemBase; } }

        public bool Landscape { get; set; }

        /// <summary>Lays this link's content out into the printing system's pages, from the first page.</summary>
        public void CreateDocument(PrintingSystem ps)
        {
            PrintingSystemBase = ps;
            ps.PageSettings.Landscape = Landscape;
            ps.PageHeaderFooter = PageHeaderFooter as PageHeaderFooter;
            ps.Graph.Clear();
            CreateDetail(ps.Graph);
        }

        public void CreateDocument()
        {
            CreateDocument(PrintingSystemBase ?? new PrintingSystem());
        }

        protected virtual void CreateDetail(BrickGraphics gr)
        {
        }

        internal void CreateDetailArea(BrickGraphics gr)
        {
            CreateDetail(gr);
        }
    }

    /// <summary>Prints a printable component (a grid, a vertical grid, a chart) at its size.</summary>
    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystem ps) : base(ps) { }

        public IPrintable Component { get; set; }

        protected override void CreateDetail(BrickGraphics gr)
        {
            if (Component == null) { return; }
            var control = Component as Control;
            var size = control != null ? control.Size : new Size((int)gr.ClientPageSize.Width, 200);
            var printable = Component;
            gr.DrawBrick(size, (g, bounds) => printable.Print(g, bounds));
        }
    }

    public class PrintTool
    {
        /// <summary>Shows the pages one under the other in a scrolling window.</summary>
        private void ShowPageImages()
        {
            var images = PrintingSystem.DrawPageImages();
            using (var form = new Form { Text = "Print Preview", Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen })
            {
                var pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
                foreach (var image in images)
                {
                    pages.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
                }
                form.Controls.Add(pages);
                form.ShowDialog();
            }
            images.ForEach(i => i.Dispose());
        }

        public PrintTool(PrintingSystem ps) { PrintingSystem = ps; }

        public PrintingSystem PrintingSystem { get; private set; }

        public void ShowPreviewDialog()
        {
            // This stub previews through the WinForms PrintPreviewDialog, or through plain page
            // images when no printer is installed. DevExpress shows its own preview form with its
            // bars and commands.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                ShowPageImages();
                return;
            }
            using (var document = PrintingSystem.CreatePrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
            {
                // Commands set to None leave the preview's tool bar.
                foreach (var bar in dialog.Controls.OfType<ToolStrip>())
                {
                    foreach (ToolStripItem item in bar.Items)
                    {
                        string name = (item.Name ?? string.Empty) + " " + (item.ToolTipText ?? string.Empty);
                        // Only the Print and ClosePreview visibilities are honoured here, matched
                        // by text in a tool item's name or tool tip. Every other command passed to
                        // SetCommandVisibility changes nothing, unlike in the DevExpress preview,
                        // which applies each one.
                        if ((name.IndexOf("Print", StringComparison.OrdinalIgnoreCase) >= 0 && !PrintingSystem.IsVisible(PrintingSystemCommand.Print))
                            || (name.IndexOf("Close", StringComparison.OrdinalIgnoreCase) >= 0 && !PrintingSystem.IsVisible(PrintingSystemCommand.ClosePreview)))
                        {
                            item.Visible = false;
                        }
                    }
                }
                dialog.ShowDialog();
            }
        }

    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    /// <summary>A link made of other links, laid out one after the other.</summary>
    public class CompositeLink : LinkBase
    {
        public CompositeLink() { Links = new LinkCollection(); }

        public CompositeLink(PrintingSystem ps) : base(ps) { Links = new LinkCollection(); }

        public LinkCollection Links { get; private set; }

        protected override void CreateDetail(BrickGraphics gr)
        {
            foreach (var link in Links)
            {
                link.CreateDetailArea(gr);
            }
        }
    }
}
