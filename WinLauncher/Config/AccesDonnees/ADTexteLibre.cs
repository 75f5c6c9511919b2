namespace WinLauncher.Config.AccesDonnees
{
	/// <summary>
	/// Textes libres de la configuration du launcher : meme lecture et ecriture
	/// que ceux de la version, sur le data set de ADConfigLauncher.
	/// </summary>
	public class ADTexteLibre : WinLauncher.Version.AccesDonnees.ADTexteLibre
	{
		/// <summary>
		/// Table des textes libres du fichier de configuration du launcher
		/// </summary>
		protected override DSTexteLibre.TexteLibreDataTable TableTexteLibre
		{
			// The inherited Lire and Ecrire go through this, so they act on the launcher
			// configuration table.
			get { return ADConfigLauncher.dsConfigLauncher.TexteLibre; }
		}
	}
}
