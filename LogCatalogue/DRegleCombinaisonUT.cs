/*
 * Combination rule row: a rule type, a 4 by 4 grid of short values and links to a reference, a
 * fixing characteristic code, a type/mounting/range link and a plate type. Every value is a short
 * with its own property. Clone copies the whole row and then clears the three ids, so the copy is
 * an unsaved rule with the same grid.
 */
using System;

namespace LogCatalogue
{
	// Données d'une règle de combinaison (table RegleCombinaisonUT) : grille de 4 x 4 valeurs.
	public class DRegleCombinaisonUT : System.ICloneable
	{
		private short							m_nIdRegleCombinaison;
		private short							m_nTypeRegle;
		/// <summary>
		/// Sixteen cells, placed in the grid by the two digits in their names from 1 to 4, each
		/// backed by its own field and property.
		/// </summary>
		private short							m_nValueL1C1;
		private short							m_nValueL1C2;
		private short							m_nValueL1C3;
		private short							m_nValueL1C4;
		private short							m_nValueL2C1;
		private short							m_nValueL2C2;
		private short							m_nValueL2C3;
		private short							m_nValueL2C4;
		private short							m_nValueL3C1;
		private short							m_nValueL3C2;
		private short							m_nValueL3C3;
		private short							m_nValueL3C4;
		private short							m_nValueL4C1;
		private short							m_nValueL4C2;
		private short							m_nValueL4C3;
		private short							m_nValueL4C4;
		private short							m_nIdRef;
		private short							m_nCodeCaracFixaLDT;
		private short							m_nIdLienTypeAppMontageGamme;
		private short							m_nTypePlaque;

		/// <summary>
		/// Only the three ids get -1; the rule type, the 16 grid values, the fixing code and the
		/// plate type stay at the short default 0, so an unset cell cannot be told from a cell set
		/// to 0.
		/// </summary>
		public DRegleCombinaisonUT()
		{
			m_nIdRegleCombinaison		= -1;
			m_nIdRef					= -1;
			m_nIdLienTypeAppMontageGamme= -1;
		}

		public short nIdRegleCombinaison		{ get { return m_nIdRegleCombinaison;		} set { m_nIdRegleCombinaison = value;		} }
		public short nTypeRegle					{ get { return m_nTypeRegle;				} set { m_nTypeRegle = value;				} }
		public short nValueL1C1					{ get { return m_nValueL1C1;				} set { m_nValueL1C1 = value;				} }
		public short nValueL1C2					{ get { return m_nValueL1C2;				} set { m_nValueL1C2 = value;				} }
		public short nValueL1C3					{ get { return m_nValueL1C3;				} set { m_nValueL1C3 = value;				} }
		public short nValueL1C4					{ get { return m_nValueL1C4;				} set { m_nValueL1C4 = value;				} }
		public short nValueL2C1					{ get { return m_nValueL2C1;				} set { m_nValueL2C1 = value;				} }
		public short nValueL2C2					{ get { return m_nValueL2C2;				} set { m_nValueL2C2 = value;				} }
		public short nValueL2C3					{ get { return m_nValueL2C3;				} set { m_nValueL2C3 = value;				} }
		public short nValueL2C4					{ get { return m_nValueL2C4;				} set { m_nValueL2C4 = value;				} }
		public short nValueL3C1					{ get { return m_nValueL3C1;				} set { m_nValueL3C1 = value;				} }
		public short nValueL3C2					{ get { return m_nValueL3C2;				} set { m_nValueL3C2 = value;				} }
		public short nValueL3C3					{ get { return m_nValueL3C3;				} set { m_nValueL3C3 = value;				} }
		public short nValueL3C4					{ get { return m_nValueL3C4;				} set { m_nValueL3C4 = value;				} }
		public short nValueL4C1					{ get { return m_nValueL4C1;				} set { m_nValueL4C1 = value;				} }
		public short nValueL4C2					{ get { return m_nValueL4C2;				} set { m_nValueL4C2 = value;				} }
		public short nValueL4C3					{ get { return m_nValueL4C3;				} set { m_nValueL4C3 = value;				} }
		public short nValueL4C4					{ get { return m_nValueL4C4;				} set { m_nValueL4C4 = value;				} }
		public short nIdRef						{ get { return m_nIdRef;					} set { m_nIdRef = value;					} }
		public short nCodeCaracFixaLDT			{ get { return m_nCodeCaracFixaLDT;			} set { m_nCodeCaracFixaLDT = value;		} }
		public short nIdLienTypeAppMontageGamme	{ get { return m_nIdLienTypeAppMontageGamme;} set { m_nIdLienTypeAppMontageGamme = value;} }
		public short nTypePlaque				{ get { return m_nTypePlaque;				} set { m_nTypePlaque = value;				} }

		public object Clone() 
		{
			// MemberwiseClone copies every field, all of them shorts, so the clone holds the full
			// grid and codes without listing them, and a field added later is carried over too.
			DRegleCombinaisonUT zClone = (DRegleCombinaisonUT)this.MemberwiseClone();

			// Only these three ids are then reset to -1, which leaves a rule with no stored id, no
			// reference and no type/mounting/range link.
			zClone.nIdRegleCombinaison			= -1;
			zClone.nIdRef						= -1;
			zClone.nIdLienTypeAppMontageGamme	= -1;

			return zClone;
		}
	}
}
