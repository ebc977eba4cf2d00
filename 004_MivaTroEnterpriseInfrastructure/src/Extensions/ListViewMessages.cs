using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
	/// <summary>
	/// Defines messages that can be sent to a <see cref="ListView"/> or any derived classes.
	/// </summary>
	public enum ListViewMessages
	{
		/// <summary>
		/// The base list view message.
		/// </summary>
		First = 0x1000,
		/// <summary>
		/// Sets extended styles in the list-view control or tree-view control, including extended list-view styles.
		/// </summary>
		SetExtendedStyle = First + 54,
		/// <summary>
		/// Gets extended styles that are currently in use for a list-view control.
		/// </summary>
		GetExtendedStyle = First + 55
	}
}
