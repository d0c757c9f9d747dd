/*
 * Configuration settings for XML serialization, with the validation options enum stored by name.
 */
using System;
using System.Xml.Serialization;

namespace MineSched.UI.Configuration
{
	[Serializable]
	public class ConfigurationSettings
	{
        [XmlIgnore]
        public ValiditionOptions ValiditionOptions { get; set; }

        [XmlElement("ValiditionOptions")]
        public string ValiditionOptionsAsString
        {
            get { return ValiditionOptions.ToString(); }
            set
            {
                ValiditionOptions validitionOption;
                // A value that does not parse leaves the current option unchanged.
                if (Enum.TryParse(value, out validitionOption))
                {
                    ValiditionOptions = validitionOption;
                }
            }
        }
	}
}
