namespace VallaVio
{
	/// <summary>
	/// Settings for MiraVia client.
	/// </summary>
	internal class Settings
	{
		public static string GetServiceRootURL()
		{
			return "http://services.example/tb/services/";
		}
	}
}
