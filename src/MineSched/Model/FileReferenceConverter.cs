namespace MineSched.Model
{
	/// <summary>
	/// Type converter for FileReference: edits a file reference as its text, as a directory reference is edited.
	/// </summary>
	public class FileReferenceConverter : DirectoryReferenceConverter
	{
		public FileReferenceConverter() : base(typeof(FileReference))
		{
		}
	}
}
