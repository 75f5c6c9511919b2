/*
 * Plain data record for one BehFam rule: family and rule ids, a rule type, up to five Behav ids
 * and a quantity, each exposed through a get/set property with no checks.
 */
#region "using"
using LogBase;
#endregion

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DBehFamRule.
	/// </summary>
	public class DBehFamRule
	{
		#region Membres

		private short idBehFam;
		private short idBehFamRule;
		private short ruleType;
		private short idBehav1;
		private short idBehav2;
		private short idBehav3;
		private short idBehav4;
		private short idBehav5;
		private short qte;

		#endregion

		#region Constructeurs / Destructeurs

		public DBehFamRule()
		{
			// Ids and the rule type start at -1 and the quantity at 0, so a new rule carries no id
			// until the setters fill it. Nothing here rejects any other value.
			idBehFam = -1;
			idBehFamRule = -1;
			ruleType = -1;
			idBehav1= -1;
			idBehav2= -1;
			idBehav3= -1;
			idBehav4= -1;
			idBehav5= -1;
			qte = 0;
		}

		#endregion

		#region Accès / Mutation

		public short IDBehFam
		{
			get {return idBehFam;}
			set {idBehFam = value;}
		}

		public short IDBehFamRule
		{
			get {return idBehFamRule;}
			set {idBehFamRule = value;}
		}

		public short RuleType
		{
			get {return ruleType;}
			set {ruleType = value;}
		}

		public short IDBehav1
		{
			get {return idBehav1;}
			set {idBehav1 = value;}
		}

		public short IDBehav2
		{
			get {return idBehav2;}
			set {idBehav2 = value;}
		}

		public short IDBehav3
		{
			get {return idBehav3;}
			set {idBehav3 = value;}
		}

		public short IDBehav4
		{
			get {return idBehav4;}
			set {idBehav4 = value;}
		}

		public short IDBehav5
		{
			get {return idBehav5;}
			set {idBehav5 = value;}
		}

		public short Quantite
		{
			get {return qte;}
			set {qte = value;}
		}

		#endregion
	}
}
