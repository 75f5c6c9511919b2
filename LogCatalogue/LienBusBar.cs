/*
 * Ties a DLienBusBar data record to three linked objects, a BusBar, a BusBarMec and a BusBarIcc,
 * and derives from ObjetEnregistrable.
 */
using LogBase;

namespace LogCatalogue
{
	public class LienBusBar : ObjetEnregistrable
	{
		// donn閑s
		private DLienBusBar	donneesLienBusBar;
			// liens
		private BusBar busBar;
		private BusBarMec busBarMec;
		private BusBarIcc busBarIcc;

		public LienBusBar()
		{
			// Only the data record is created here; all three links stay null until set, so
			// readers must check them before use.
			donneesLienBusBar	= new DLienBusBar();
			busBar				= null;
			busBarMec			= null;
			busBarIcc			= null;
		}
		
		/// <summary>
		/// DonneesLienBusbar
		/// </summary>
		public DLienBusBar DonneesLienBusbar
		{
			get
			{
				return donneesLienBusBar;
			}
			set
			{
				donneesLienBusBar = value;
			}
		}

		/// <summary>
		/// Busbar
		/// </summary>
		public BusBar Busbar
		{
			get
			{
				return busBar;
			}
			set
			{
				busBar = value;
			}
		}

		/// <summary>
		/// Busbar Mec
		/// </summary>
		public BusBarMec BusBarMec
		{
			get
			{
				return busBarMec;
			}
			set
			{
				busBarMec = value;
			}
		}

		/// <summary>
		/// BusbarIcc
		/// </summary>
		public BusBarIcc BusbarIcc
		{
			get
			{
				return busBarIcc;
			}
			set
			{
				busBarIcc = value;
			}
		}
	}
}
