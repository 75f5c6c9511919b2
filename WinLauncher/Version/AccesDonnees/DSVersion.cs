namespace WinLauncher.Version.AccesDonnees
{
	/// <summary>
	/// Data set du fichier de version logiciel.
	/// </summary>
	public class DSVersion : DSTexteLibre
	{
		/// <summary>
		/// This name becomes the root element when the data set is written as XML.
		/// </summary>
		public DSVersion() : base("DSVersion")
		{
		}
	}
}
