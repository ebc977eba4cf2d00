namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	/// <summary>
	/// LOGFONT weights (FW_*).
	/// </summary>
	public enum FontWeight
	{
		Bold = 700
	}
}
