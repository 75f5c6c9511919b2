/*
 * Plain record of a short id, a name and a label. The id starts at -1 and both strings start
 * empty, and the class has no copy method.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DSisterRef.
	/// </summary>
	public class DSisterRef
	{
		private short   id;
		private string  nom;
		private string  libelle;

		public DSisterRef() {

			id          = -1;
			nom         = "";
			libelle     = "";
		}

		public short ID {

			get {
					return (id);
				}

			set {
					id = value;
				}
		}

		public string Nom {

			get {
					return (nom);
				}

			set {
					nom = value;
				}
		}

		public string Libelle {

			get {
					return (libelle);
				}

			set {
					libelle = value;
				}
		}
	}
}
