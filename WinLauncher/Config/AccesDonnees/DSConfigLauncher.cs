namespace WinLauncher.Config.AccesDonnees
{
	/// <summary>
	/// Data set du fichier de configuration du launcher.
	/// </summary>
	public class DSConfigLauncher : DSTexteLibre
	{
		/// <summary>
		/// This name becomes the root element when the data set is written as XML.
		/// </summary>
		public DSConfigLauncher() : base("DSConfigLauncher")
		{
		}
	}
}
