namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	/// <summary>
	/// LOGFONT character sets.
	/// </summary>
	public enum FontCharSet : byte
	{
		DEFAULT_CHARSET = 1
	}
}
