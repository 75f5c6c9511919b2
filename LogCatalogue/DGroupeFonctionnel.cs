/*
 * Wraps a single functional-group id, -1 unless given to the constructor.
 */
namespace LogCatalogue
{
	public class DGroupeFonctionnel
	{
		private int idGroupeFonctionnel;

		public DGroupeFonctionnel()
		{
			idGroupeFonctionnel = -1;
		}

		public DGroupeFonctionnel(int idGF)
		{
			idGroupeFonctionnel = idGF;
		}

		public int IDGroupeFonctionnel
		{
			get
			{
				return idGroupeFonctionnel;
			}
			set
			{
				idGroupeFonctionnel = value;
			}
		}

		public object Copie()
		{
			// Built with the parameterless constructor, so the copy's id is -1.
			DGroupeFonctionnel maCopie = new DGroupeFonctionnel();

			return maCopie;
		}
	}
}
