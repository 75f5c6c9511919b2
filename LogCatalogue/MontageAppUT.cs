/*
 * Wraps a DMontageAppUT record with an optional ListeLienMontageAppGammeUT, which is null on a new
 * instance.
 */
using System;

namespace LogCatalogue
{
	// Description résumée de MontageAppUT.
	public class MontageAppUT : LogBase.ObjetEnregistrable, System.ICloneable, System.IComparable 
	{
		//***Variables de classe
		private DMontageAppUT				m_donneesMontageAppUT;
		private ListeLienMontageAppGammeUT	m_listeLienMontageAppGammeUT;

		//***Constructeur de la classe
		public MontageAppUT ()
		{
			m_donneesMontageAppUT		= new DMontageAppUT();
			m_listeLienMontageAppGammeUT= null;
		}

		//***Fonctions d'accès aux attributs de la classe

		public DMontageAppUT DonneesMontageAppUT 
		{ 
			get {return m_donneesMontageAppUT;} 
			set {m_donneesMontageAppUT = value;} 
		}

		public ListeLienMontageAppGammeUT ListeLienMontageAppGammeUT 
		{ 
			get {return m_listeLienMontageAppGammeUT;} 
			set {m_listeLienMontageAppGammeUT = value;} 
		}

		//methodes de la classe

		public object Clone() 
		{
			MontageAppUT zMontageAppUT = new MontageAppUT();
			// The clone gets its own copy of the record, with the id reset by DMontageAppUT.Clone.
			// It gets a cloned link list only when the source has one; otherwise that list stays
			// null.
			zMontageAppUT.DonneesMontageAppUT = this.m_donneesMontageAppUT.Clone() as DMontageAppUT;
			
			if(this.m_listeLienMontageAppGammeUT != null)
				zMontageAppUT.ListeLienMontageAppGammeUT = this.m_listeLienMontageAppGammeUT.Clone() as ListeLienMontageAppGammeUT;

			return zMontageAppUT;
		}
		public int CompareTo(Object objetAComparer)
		{
			// Every pair compares as equal, so sorting a list of these gives no meaningful order.
			return 0;
		}
	}
}
