/*
 * Development location that is always active and falls back to a default colour when none is set.
 * It offers a palette with every green-named colour removed, computed once and cached. Clones are
 * placed at fixed canvas positions, and validation flags a missing name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;
using Diagram;
using MineSched.Model.Development;
using MineSched.Util.Localization;

namespace MineSched.Model
{
    /// <inheritdoc cref="BaseLocationDefinition"/>
    /// <inheritdoc cref="IDXDataErrorInfo"/>
    public class DevelopmentDefinition : BaseLocationDefinition, ICloneable, IDXDataErrorInfo
    {
        /// <summary>
        /// Filters the standard colours by name, dropping any that contain "green" in any case
        /// (ForestGreen would go). The result is cached in a static field, so every instance shares
        /// the array built on the first call.
        /// </summary>
        public override KnownColor[] ColorsList()
        {
            return colorsList ?? (colorsList = new List<KnownColor>(ColorHelper.StandardColors)
                .Where(color => color.ToString().IndexOf("green", StringComparison.InvariantCultureIgnoreCase) == -1).ToArray());
        }

        public static readonly Color DefaultColour = Color.SandyBrown;
        /// <summary>
        /// The default development location, used where no location component has been supplied.
        /// </summary>
        public static DevelopmentDefinition Default = new DevelopmentDefinition {Name = "Dev_Collection", Comment = "Default development collection", ImageColor = DefaultColour};

        /// <summary>
        /// Always reports true; any value assigned is discarded.
        /// </summary>
        public override bool Active
        {
            get { return true; }
            set { }
        }

        private static KnownColor[] colorsList = null;

        public string Comment { get; set; }

        public override Color? ImageColor
        {
            get
            {
                // Reading the colour has a side effect: when it is null, SandyBrown is stored in
                // the base, so reading after setting null returns SandyBrown.
                if (base.ImageColor == null)
                {
                    base.ImageColor = DefaultColour;
                }
                return base.ImageColor;
            }
            set { base.ImageColor = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone is a shallow copy, so reference fields such as Comment are shared
            // with the original.
            var clone = MemberwiseClone() as DevelopmentDefinition;
            if (clone != null)
            {
	            clone.ResetPropertyChanged();
	            var offset = 0;
	            // Where the original sits at (0,0), the clone goes to (160,160). Any other
	            // position, for example (50,20), gives offset 0, so the clone lands at (0,0).
	            if (clone.CanvasLocation == new PointD(0, 0))
	            {
		            offset = 160;
	            }

	            clone.CanvasLocation = new PointD(offset, offset);
            }
	        return clone;
        }

        #endregion

        #region IDXDataErrorInfo Members

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            info.ErrorType = ErrorType.None;
            // Only Name is validated: a null or empty name gives the Default error type, and every
            // other property reports None.
            if ((propertyName == "Name") && string.IsNullOrEmpty(Name))
            {
                info.ErrorType = ErrorType.Default;
                info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_Collection_NoName);
            }
        }

        /// <summary>
        /// *** IGNORE ***<br/>
        /// Provides information about a validation error.
        /// </summary>
        /// <param name="info">An <b>ErrorInfo</b> object that provides information about the error.</param>
        /// <exclude/>
		public void GetError(ErrorInfo info)
        {
            // The whole-row error reuses the Name check.
            GetPropertyError("Name", info);
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
