/*
 * Presents a triangulated object as a GEMS TIN entity. Header properties and subtables are all
 * stored on the first trisolation, and every property here forwards to a lazily created
 * GEMSTinHeaderHelper. The constructor needs a triobject with at least one trisolation. The header
 * is created on first access, and that is also when the workspace header table is checked for the
 * TIN columns.
 */
using System;
using System.Linq;

using SharedGeometryModelWrapper;
namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// Abstracts access to a GEMS Tin/Dratato .dtm object.
    /// </summary>
    public class GEMSTinHelper : IGEMSEntityHelper
    {
        /// <summary>
        /// The native Triobject
        /// </summary>
        public readonly TriobjectHelper Triobject;
        /// <summary>
        /// The first native Trisolation in the Triobject. 
        /// Used for accessing the dratato tin header/properties via the Datasolation
        /// </summary>
        public readonly TrisolationHelper FirstTrisolation;

        private GEMSTinHeaderHelper header;

        public GEMSTinHelper(TriobjectHelper triobject, GEMSWorkspaceInfo workspaceInfo)
        {
            Triobject = triobject;
            // Only the first trisolation is used; this helper never reads or writes any later
            // trisolation in the triobject.
            FirstTrisolation = triobject.Trisolations.FirstOrDefault();

            // An empty triobject is rejected here, because the header and subtables need a
            // trisolation to attach to.
            if (FirstTrisolation == null)
            {
                throw new ArgumentException("Triobject must have at least one trisolation to represent a GEMS TIN");
            }

            WorkspaceInfo = workspaceInfo;
        }

        #region IGEMSEntityHelper

        public GEMSWorkspaceInfo WorkspaceInfo { get; private set; }

        #endregion 

        #region Properties

        /// <summary>Variant of the tin.</summary>
        public GEMSTinVariantType Variant
        {
            // Each property goes through TinHeader, so the first property access creates the
            // header helper and runs its column check, which may throw ArgumentException.
            get { return TinHeader.Variant; }
            set { TinHeader.Variant = value; }
        }

        /// <summary>Extended variant of the tin.</summary>
        public GEMSTinVariantExType VariantEx
        {
            get { return TinHeader.VariantEx; }
            set { TinHeader.VariantEx = value; }
        }

        /// <summary>Name1</summary>
        public string Name1
        {
            get { return TinHeader.Name1; }
            set { TinHeader.Name1 = value; }
        }

        /// <summary>Name2</summary>
        public string Name2
        {
            get { return TinHeader.Name2; }
            set { TinHeader.Name2 = value; }
        }

        /// <summary>Name3</summary>
        public string Name3
        {
            get { return TinHeader.Name3; }
            set { TinHeader.Name3 = value; }
        }

        /// <summary>Colour</summary>
        public int Colour
        {
            get { return TinHeader.Colour; }
            set { TinHeader.Colour = value; }
        }

        /// <summary>Mesh colour</summary>
        public int MeshColour
        {
            get { return TinHeader.MeshColour; }
            set { TinHeader.MeshColour = value; }
        }

        /// <summary>IsTransparent</summary>
        public bool IsTransparent
        {
            get { return TinHeader.IsTransparent; }
            set { TinHeader.IsTransparent = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the same instance as TinHeader, typed as the base class so that
        /// IGEMSEntityHelper callers such as TagHelper can use it.
        /// </summary>
        public GEMSHeaderHelper Header
        {
            get
            {
                return TinHeader;
            }
        }

        public GEMSTinHeaderHelper TinHeader
        {
            get
            {
                // Cached after the first call and shared by Header and every typed property, so
                // the header table is validated only once.
                if (header == null)
                {
                    header = new GEMSTinHeaderHelper(FirstTrisolation, WorkspaceInfo.HeaderTable);
                }

                return header;
            }
        }

        /// <summary>Gets a GEMS subtable for this tin</summary>
        public GEMSTableHelper GetSubTable(string subTableName)
        {
            // Subtable helpers are not cached: each call creates a new GEMSTableHelper on the same
            // trisolation. An unknown name makes First throw InvalidOperationException.
            return new GEMSTableHelper(FirstTrisolation, WorkspaceInfo.SubTables.First(t => t.Name == subTableName));
        }

        #endregion
    }
}
