/*
 * Describes a link from one diagram node to another, holding its fill colours, pen, text, offset
 * along the line and style flags. The ILink members map to the DiagramNode-typed fields.
 * StyleSettings groups the selection, highlight and hover flags with the chosen line style.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Arrows;
using MineSched.Maths;
using MineSched.Reflection;
using MineSched.WinForms;

namespace Diagram.GDI
{
    class Link : DiagramElement, ILink
    {
        /// <summary>
        /// When the garbage collector finalizes a link, Dispose is called on it.
        /// </summary>
        ~Link() {
            Dispose();
        }

        public StyleSettings Style;
        /// <summary>
        /// The default fill is a semi-transparent light blue, with alpha 180 out of 255.
        /// </summary>
        private Color[] _Colors = new[] { Color.FromArgb(180, 185, 185, 255) };
        public Color[] Colors
        {
            get { return _Colors; }
            set
            {
                // An empty array is replaced by a single DimGray colour, so Colors[0] always
                // exists when the next line reads it.
                if( value.Length > 0 ) {
                    _Colors = value;
                } else {
                    _Colors = new Color[] { Color.DimGray };
                }
                // Setting Colors also resets DrawColor to the first colour, overwriting any
                // earlier value.
                DrawColor = Colors[0];
            }
        }
        private Color _DrawColor = Color.FromArgb(180, 185, 185, 255);
        public Color DrawColor
        {
            get { return _DrawColor; }
            set
            {
                _DrawColor = value;
            }
        }

        /// <summary>
        /// Alpha is 0, so by default the pen colour is fully transparent.
        /// </summary>
        private Color _PenColor = Color.FromArgb(0, 255, 255, 255);
        private float _PenWidth = 4;


        public float PenWidth
        {
            get { return _PenWidth; }
            set { _PenWidth = value; }
        }
        public Color PenColor
        {
            get { return _PenColor; }
            set { _PenColor = value; }
        }
        public DiagramNode From;
        private DiagramNode _To;
        public DiagramNode To
        {
            get { return _To; }
            set
            {
                _To = value;
            }
        }
        internal bool ConnectsTo(DiagramNode node)
        {
            // The casts to object force a reference comparison, so this test ignores any ==
            // operator defined on DiagramNode.
            return (object)From == (object)node || (object)To == (object)node;
        }
        IDiagramNode ILink.To
        {
            get { return To; }
            set
            {
                // A node that is not a DiagramNode is stored as null.
                To = value as DiagramNode;
            }
        }

        IDiagramNode ILink.From
        {
            get
            {
                return From;
            }
        }

        private float _Offset;
        public float Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }
        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
    }

    struct StyleSettings
    {
        public bool Selected, Highlighted, Hovering;
        public LinkStyle DrawStyle;
    }
}
