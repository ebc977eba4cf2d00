namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// Maps type names written by older versions to the current ones.
	/// </summary>
	public static class XmlPropertyNameMigrator
	{
		public static string MigrateType(string typeName)
		{
			// Renlerix.Enterprise.Infrastructure is now MivaTro.Enterprise.Infrastructure
			// (namespace and assembly).
			return typeName.Replace("Renlerix.Enterprise.Infrastructure", "MivaTro.Enterprise.Infrastructure");
		}
	}
}
