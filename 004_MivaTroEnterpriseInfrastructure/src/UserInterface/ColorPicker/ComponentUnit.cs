/*
 * The internal unit in which a color component's number is expressed.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
	internal enum ComponentUnit
	{
		Degree,
		Percentage,
		Value
	}
}
