using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor
{
	/// <summary>
	/// Generic over the edited type. Set Object before calling ValidateObject, because validation
	/// checks the current Object's properties.
	/// </summary>
	public interface IObjectEditor<T>
	{
		/// <summary>
		/// Gets the name (text) that identifies the type of graphics object displayed
		/// in this editor surface.
		/// </summary>
		string ObjectName { get; }

		/// <summary>
		/// Gets the image that identifies the type of graphics object displayed
		/// in this editor surface.
		/// </summary>
		Image ObjectImage { get; }

		/// <summary>
		/// Gets or sets the object that is being edited
		/// </summary>
		T Object { get; set; }

		/// <summary>
		/// Call to validate the current Object to ensure all its properties have been set so that
		/// the object is valid and correct.
		/// </summary>
		/// <returns>True if the object is valid; otherwise, false.</returns>
		bool ValidateObject();
	}
}
