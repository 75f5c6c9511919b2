/*
 * A saveable BusBarMec record that pairs its DBusBarMec data with two optional Reference links and
 * a ListeLienBusBar. The constructor always creates the data object and leaves the three links
 * null. Clone builds an independent copy of the data and of each Reference that is set.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de BusBarMec.
	/// </summary>
	public class BusBarMec : ObjetEnregistrable, ICloneable
	{
		#region Membres privés
		private DBusBarMec	donneesBusBarMec;
		private Reference	referenceMecanique;
		private Reference	referenceSupportIcc;
		private ListeLienBusBar listeLienBusBar;
		#endregion

		#region Constructeur
		public BusBarMec()
		{
			donneesBusBarMec = new DBusBarMec();
			referenceMecanique = null;
			referenceSupportIcc = null;
			listeLienBusBar = null;
		}
		#endregion

		#region Accesseurs
		public DBusBarMec DonneesBusBarMec
		{
			get { return donneesBusBarMec; }
			set { donneesBusBarMec = value; }
		}
	
		public Reference ReferenceMecanique
		{
			get { return referenceMecanique; }
			set { referenceMecanique = value; }
		}
		
		public Reference ReferenceSupportIcc
		{
			get { return referenceSupportIcc; }
			set { referenceSupportIcc = value; }
		}
		
		public ListeLienBusBar ListeLienBusBar
		{
			get { return listeLienBusBar; }
			set { listeLienBusBar = value; }
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// The copy gets a cloned DBusBarMec, but ListeLienBusBar is not carried over, so the
		/// copy's list stays null.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			BusBarMec lRetour = new BusBarMec();
			//Recopie des données encapsulées
			lRetour.DonneesBusBarMec = donneesBusBarMec.Clone() as DBusBarMec;
			

			// A fresh Reference is built and only its DonneesReference is filled, through Copie.
			// The copy therefore never shares the original Reference object; the same is done for
			// the support reference below.
			if( referenceMecanique != null)
			{
				Reference lRetourReferenceMec = new Reference();
				lRetourReferenceMec.DonneesReference = (DReference)referenceMecanique.DonneesReference.Copie();

				lRetour.referenceMecanique = lRetourReferenceMec;
			}

			if( referenceSupportIcc != null)
			{
				Reference lRetourReferenceIcc = new Reference();
				lRetourReferenceIcc.DonneesReference = (DReference)referenceSupportIcc.DonneesReference.Copie();
				lRetour.referenceSupportIcc = lRetourReferenceIcc;
			}
			return lRetour;
		}

		#endregion
	}
}
