using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An IGraphicsEntity over an Eyeshot entity. Wrappers are made afresh on each lookup, so all state
	/// lives on the entity, and two wrappers of one entity are equal.
	/// </summary>
	internal class EyeshotEntityWrapper : IGraphicsEntity
	{
		public EyeshotEntityWrapper(Entity entity)
		{
			BaseEntity = entity;
		}

		public Entity BaseEntity { get; private set; }

		public Color Color
		{
			get { return BaseEntity.Color; }
			set { BaseEntity.Color = value; }
		}

		public bool Selectable
		{
			get { return BaseEntity.Selectable; }
			set { BaseEntity.Selectable = value; }
		}

		public bool Visible
		{
			get { return BaseEntity.Visible; }
			set { BaseEntity.Visible = value; }
		}

		public object Data
		{
			get { return BaseEntity.EntityData; }
			set { BaseEntity.EntityData = value; }
		}

		public virtual bool HasContent
		{
			get { return true; }
		}

		/// <summary>
		/// The centre of the entity's bounding box in the viewport's coordinates (relative to the datum).
		/// </summary>
		public virtual Vector3 Centre
		{
			get
			{
				BaseEntity.UpdateBoundingBox();
				return 0.5 * (BaseEntity.BoxMin.ToMineSchedVector() + BaseEntity.BoxMax.ToMineSchedVector());
			}
		}

		public static Material GetEyeshotMaterial(Color color)
		{
			return new Material(color);
		}

		public void Dispose()
		{
			BaseEntity.Dispose();
		}

		public override bool Equals(object obj)
		{
			var other = obj as EyeshotEntityWrapper;
			return other != null && ReferenceEquals(other.BaseEntity, BaseEntity);
		}

		public override int GetHashCode()
		{
			return BaseEntity.GetHashCode();
		}
	}
}
