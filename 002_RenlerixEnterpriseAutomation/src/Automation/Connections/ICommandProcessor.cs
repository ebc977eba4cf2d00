/*
 * Contract for reacting to a pin change and turning a command string into a reply string.
 */
namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public interface ICommandProcessor
	{
		void PinChanged(int pin);
		string ProcessCommand(string command);
	}
}
