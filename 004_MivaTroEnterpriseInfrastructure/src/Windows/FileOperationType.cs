namespace MivaTro.Enterprise.Infrastructure.Windows
{
	/// <summary>
	/// see http://www.pinvoke.net/default.aspx/shell32/SHFileOperation.html
	/// for description of FileOperationType values
	/// </summary>
	public enum FileOperationType : uint
	{
		/// <summary>
		/// No member is zero, so a default value matches no operation.
		/// </summary>
		FO_MOVE = 1,
		FO_COPY = 2,
		FO_DELETE = 3,
		FO_RENAME = 4
	}
}
