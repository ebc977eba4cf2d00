/*
 * An editor contract holding the IOptions it shows and its visibility.
 */
namespace MivaTro.Enterprise.Infrastructure.Options
{
	public interface IOptionsEditor
	{
		IOptions Options { get; set; }

		bool Visible { get; set; }
	}
}
