/*
 * Plain record of four identifiers: its own ID, IDFonctionPos1, IDFonctionPos2 and
 * IDFonctionPlaque, each -1 until set.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DFonction1Plus1.
	/// </summary>
	public class DFonction1Plus1
	{
		private short id;
		private short idFonctionPos1;
		private short idFonctionPos2;
		private short idFonctionPlaque;

		public DFonction1Plus1()
		{
			id = -1;
			idFonctionPos1=-1;
			idFonctionPos2=-1;
			idFonctionPlaque=-1;
		}

		public short ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public short IDFonctionPos1
		{
			get
			{
				return this.idFonctionPos1;
			}
			set
			{
				this.idFonctionPos1 = value;
			}
		}

		public short IDFonctionPos2
		{
			get
			{
				return this.idFonctionPos2;
			}
			set
			{
				this.idFonctionPos2 = value;
			}
		}

		public short IDFonctionPlaque
		{
			get
			{
				return this.idFonctionPlaque;
			}
			set
			{
				this.idFonctionPlaque = value;
			}
		}


		/// <summary>
		/// Returns a new instance with every identifier at its -1 default; none of this object's
		/// values are carried over.
		/// </summary>
		public object Copie()
		{
			DFonction1Plus1 unClone = new DFonction1Plus1();
			
			return unClone;
		}
	}
}
