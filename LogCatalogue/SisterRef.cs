/*
 * A saveable wrapper around a DSisterRef data object, which the constructor always creates, so
 * DonneesSisterRef starts non-null.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de SisterRef.
	/// </summary>
	public class SisterRef : ObjetEnregistrable
	{
		#region Membres privés
		private DSisterRef	donneesSisterRef;
		#endregion

		#region Constructeur
		public SisterRef()
		{
			donneesSisterRef = new DSisterRef();
		}
		#endregion

		#region Accesseurs
		public DSisterRef DonneesSisterRef
		{
			get { return donneesSisterRef; }
			set { donneesSisterRef = value; }
		}
		#endregion
	}
}
