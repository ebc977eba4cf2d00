/*
 * Filter values combine as bits: ShowIIUpdateAltTOnly is 1 | 2. ShowAll is 7, which also sets the
 * 4 bit.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum TemplateFilterOptions
	{
		ShowIIUpdateOnly = 1,
		ShowAltTOnly = 2,
		ShowIIUpdateAltTOnly = 3,
		ShowAll = 7
	}
}
