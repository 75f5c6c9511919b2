namespace WinLauncher.Version.AccesDonnees
{
	/// <summary>
	/// Acces a la base de données de version logiciel.
	/// </summary>
	public class ADVersion
	{
		#region "Variables locales"

		internal static DSVersion dsVersion;

		#endregion
		#region "constructeurs"

		public ADVersion()
		{
			// Each new instance replaces the static data set that the version ADTexteLibre reads.
			dsVersion = new DSVersion();
		}

		#endregion
	}
}
