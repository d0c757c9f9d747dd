/*
 * Exception for a file of an unrecognised type that keeps the filename.
 */
using System;
using MineSched.Util.Localization;
using MineSched.Logic.Properties;

namespace MineSched.Logic.GeoData
{
  public class UnsupportedTypeException : Exception
  {
    private string _Filename;
    public UnsupportedTypeException(string filename)
    {
      _Filename = filename;
    }

    public string Filename { get { return this._Filename; } }

    /// <summary>
    /// The constructor gives the base no message, so the text is built from a localised format that
    /// includes the filename each time it is read.
    /// </summary>
    public override string Message
    {
      get
      {
        return Localizer.Format(() => Resources.StringModel_UnrecognisedFileType, this.Filename);
      }
    }
  }

}
