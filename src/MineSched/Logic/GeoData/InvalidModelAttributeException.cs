/*
 * Exception that records the names of the model, quality and model attribute involved in a
 * failure.
 */
using System;

using MineSched.Model;

namespace MineSched.Logic.GeoData
{
	public class InvalidModelAttributeException : Exception
	{
		/// <summary>
		/// Null arguments give empty names. AttributeName is filled only when the quality maps an
		/// attribute for this model.
		/// </summary>
		public InvalidModelAttributeException(GeologicalModelSource model, MaterialQualityDefinition quality)
		{
			this.ModelName = model == null ? String.Empty : model.Name;
			this.QualityName = quality == null ? String.Empty : quality.Name;
			this.AttributeName = String.Empty;
			string modelAttribute;

			if (model != null && quality != null && quality.ModelAttributes.TryGetValue(model, out modelAttribute))
			{
				this.AttributeName = modelAttribute;
			}
		}

		public string ModelName { get; private set; }
		public string QualityName { get; private set; }
		public string AttributeName { get; private set; }
	}
}
