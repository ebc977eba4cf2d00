using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
	/// <summary>
	/// Describes a source of parameters, typically a database that can be 
	/// dynamically queried from.  This interface is meant to provide all
	/// the information necessary for a host (such as the Matrix Host) to 
	/// create the necessary database management UI, such as "New", "Select", 
	/// and "Delete"
	/// </summary>
	public interface IParameterListProvider
	{
		/// <summary>
		/// Gets an invoker to marshal calls made to plugins
		/// </summary>
		ISynchronizeInvoke Invoke { get; }

		/// <summary>
		/// Gets a list of parameter list names that are supported 
		/// by this provider.  This list can be used to invoke different
		/// database lists, or to populate selection lists for users do
		/// choose between different databases.
		/// </summary>
		List<string> SupportedParameterListNames { get; }

		/// <summary>
		/// Returns a full list of parameters with default values for each parameter and default name
		/// for this list.  Use this to create a new list if necessary.
		/// </summary>
		/// <returns>A list of parameters</returns>
		ParameterList Provide();

		/// <summary>
		/// Returns a list of parameters corresponding to the supported list with the given parameterListName.
		/// Use this to select and open an existing list for editing.
		/// </summary>
		/// <param name="parameterListName">The name of the parameter list to return.</param>
		/// <returns></returns>
		ParameterList Provide(String parameterListName);

		/// <summary>
		/// Name of the list that Provide() fills with default values. The newer
		/// Parameters.IParameterListProvider keeps this member, but Provide here returns the
		/// concrete ParameterList and the supported names come back as a List&lt;string&gt; rather
		/// than an enumerable.
		/// </summary>
		string DefaultParameterListName { get; }
	}
}
