namespace VallaVio
{
	/// <summary>
	/// Settings for MiraVia client.
	/// </summary>
	internal class Settings
	{
		/// <summary>
		/// Callers append a file name directly, so an override needs a trailing slash.
		/// </summary>
		public static string GetServiceRootURL()
		{
			// MIRAVIA_SERVICES_ROOT, when set, points the services elsewhere (e.g. the stand-in on this machine).
			return System.Environment.GetEnvironmentVariable("MIRAVIA_SERVICES_ROOT") ?? "http://services.example/tb/services/";
		}
	}
}
