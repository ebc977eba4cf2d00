using System;
using MivaTro.Enterprise.Infrastructure.Bindings;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
	/// <summary>
	/// Output is display text only; identify a binding by listName and targetName, not by this
	/// string, because the friendly prefix is optional.
	/// </summary>
	public interface IParameterBindingInterpreter
	{
		/// <summary>
		/// Returns an interpreted "Friendly name" version of the binding source
		/// and variable target.  In each case, names should be returned in the format of:
		/// "[ Source \ Name ]" for source names where Source is an optional friendly name
		/// such as the Database name of the Name Server Object name, and "Name" is the Name
		/// of the instance.  "Target \ Name" for target names where target is an optional
		/// friendly name such as the node name of a parameter node ("Param:Text") and "Name" is
		/// the name of the target.
		/// </summary>
		/// <param name="listName">The name of the binding source, such as a database name</param>
		/// <param name="targetName">The name of the binding source that will be paired with the listName</param>
		/// <returns></returns>
		string GetFriendlyName(string listName, string targetName);
	}
}
