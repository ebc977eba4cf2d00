/*
 * A callback returning an Array that gives the property order.
 */
using System;
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public delegate Array RequestPropertyOrderDelegate();
}
