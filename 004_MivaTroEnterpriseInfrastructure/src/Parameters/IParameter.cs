using System;
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Bindings;
using MivaTro.Enterprise.Infrastructure.Expressions.Evaluators;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace MivaTro.Enterprise.Infrastructure.Parameters
{
	/// <summary>
	/// Raised with the value held before the change; read parameter.Value or Get() for the new one.
	/// </summary>
	public delegate void ParameterChanged(IParameter parameter, object previousValue);

	/// <summary>
	/// A parameter is also a property list, so it carries a Name, a ScriptName and named properties
	/// besides its Value. Value stores whatever object it is given without checking Type, so code
	/// that reads Value must cope with a mismatched type unless writers go through Set.
	/// </summary>
	public interface IParameter : IBindingParent, IPropertyList
	{
		event ParameterChanged ValueChanged;

		/// <summary>
		/// Gets the type of the value stored in this parameter.
		/// </summary>
		EvaluationType Type { get; }

		/// <summary>
		/// Gets or sets the value in this parameter.  When setting the value, no type
		/// checks nor conversions are made.
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets the value of this parameter, unwrapping any bindings if present.
		/// </summary>
		/// <returns>The value assigned to this parameter</returns>
		object Get();

		/// <summary>
		/// Sets the value of this parameter, unwrapping any bindings and/or converting the
		/// value to the current parameter type as necessary.
		/// </summary>
		/// <param name="value">The value to be assigned</param>
		void Set(object value);

		/// <summary>
		/// Copies the properties from <paramref name="parameter"/> to this
		/// parameter without copying the Value property.  This is useful
		/// for cloning a parameter where only changing the container is wanted.
		/// </summary>
		/// <param name="parameter"></param>
		void CopyProperties(IParameter parameter);

		/// <summary>
		/// Validate that the proposed name does not exist in this container and if not, update the parameter's name.
		/// </summary>
		/// <param name="proposedName">The proposed name that might exist in this container.</param>
		/// <returns><c>True</c> if the proposed name doesn't exist and the name was updated; otherwise <c>false</c>.</returns>
		bool ValidateName(string proposedName);
	}

	/// <summary>
	/// ParameterChanged covers default values only, so listen to the binding events as well to see
	/// every change to a bound parameter. Find and Set(name, value) return null for an unknown
	/// name, so check the result. Keep the parameter returned by Add and Convert rather than the
	/// argument passed in.
	/// </summary>
	public interface IParameterList : IEnumerable<IParameter>
	{
		/// <summary>
		/// Gets generated when a binding changes node collections
		/// </summary>
		event EventHandler<BindingListChangeEventArgs> BindingListChanged;

		/// <summary>
		/// Gets generated when a new binding target has been assigned to a
		/// node
		/// </summary>
		event EventHandler<BindingNotificationEventArgs> BindingTargetChanged;

		/// <summary>
		/// Gets generated when a binding target's value changes on a node
		/// </summary>
		event EventHandler<BindingNotificationEventArgs> BindingTargetValueChanged;

		/// <summary>
		/// Gets generated when the default value of a parameter has been changed.
		/// This event is not generated for any bindings assigned for this parameter
		/// </summary>
		event ParameterChanged ParameterChanged;

		/// <summary>
		/// Gets generated when parameters are added or removed from the list
		/// </summary>
		event EventHandler ListChanged;

		/// <summary>
		/// Gets the list of types supported by this parameter list
		/// </summary>
		/// <remarks>Note that only some parameter lists may support all types
		/// described by the EvaluationType enum</remarks>
		IEnumerable<EvaluationType> SupportedTypes { get; }

		/// <summary>
		/// Adds a value to the parameter list
		/// </summary>
		/// <param name="value">The parameter to add</param>
		/// <returns>The resulting parameter</returns>
		IParameter Add(object value);

		/// <summary>
		/// Finds a parameter with the given name
		/// </summary>
		/// <param name="name">The name of the parameter to search for</param>
		/// <returns>The found parameter or null if not found</returns>
		IParameter Find(string name);

		/// <summary>
		/// Sets a parameter value with the given name
		/// </summary>
		/// <param name="name">The name of the parameter to retrieve</param>
		/// <param name="value">The value to set</param>
		/// <returns>The parameter that was set or null if not found</returns>
		IParameter Set(string name, object value);

		/// <summary>
		/// Converts a parameter from one type to another.  The resulting value
		/// is a conversion from the first type to the second where valid, and
		/// the default value for the type if the two types are not compatible
		/// </summary>
		/// <param name="parameter">The name of the parameter to be converted</param>
		/// <param name="type">The type to convert to.  Must be one of the SupportedTypes</param>
		/// <returns>The resulting converted parameter. If the type is already the same
		/// type as the parameter, the type is not converted</returns>
		IParameter Convert(IParameter parameter, EvaluationType type);

		/// <summary>
		/// Removes the parameter from the list
		/// </summary>
		/// <param name="parameter">The parameted to be removed</param>
		void Remove(IParameter parameter);
	}

	/// <summary>
	/// A second interface with this name exists in Parameters.Deprecated with different return
	/// types, so importing both namespaces makes the bare name ambiguous. Check
	/// SupportedParameterListNames before calling Provide(string) to avoid its ArgumentException.
	/// </summary>
	public interface IParameterListProvider
	{
		/// <summary>
		/// Gets the name of the default parameter list that will
		/// be used the first time the provider's Provide method is called
		/// </summary>
		string DefaultParameterListName { get; }

		/// <summary>
		/// Gets the full list of parameter lists that can be provided
		/// by this provider by name.
		/// </summary>
		/// <remarks>In the most simple provider implementations, this
		/// will just be a list containing the default parameter list name</remarks>
		IEnumerable<string> SupportedParameterListNames { get; }

		/// <summary>
		/// Returns an instance of a parameter list that is the default parameter list
		/// for this provider.
		/// </summary>
		/// <returns>The default parameter list instance</returns>
		IParameterList Provide();

		/// <summary>
		/// Returns an instance of a parameter list that is the parameter list named by
		/// the parameter if it exists, throwing an ArgumentException otherwise
		/// </summary>
		/// <param name="parameterListName"></param>
		/// <returns></returns>
		IParameterList Provide(string parameterListName);
	}
}
