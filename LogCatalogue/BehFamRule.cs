/*
 * Holds one behaviour-family rule as a storable object. A DBehFamRule record carries the stored
 * values. The owning BehFam and up to five Behav objects are attached as plain references. They
 * start null and are filled in by whoever loads or builds the rule.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de BehFamRule.
	/// </summary>
	public class BehFamRule : ObjetEnregistrable
	{
		private DBehFamRule donneesBehFamRule;
		private BehFam behFam;
		private Behav behav1;
		private Behav behav2;
		private Behav behav3;
		private Behav behav4;
		private Behav behav5;
		

		#region Constructeurs
		public BehFamRule()
		{
			donneesBehFamRule = new DBehFamRule();
			behFam=null;
			behav1=null;
			behav2=null;
			behav3=null;
			behav4=null;
			behav5=null;
		}
		#endregion
		
		#region Propriétés
		public DBehFamRule DonneesBehFamRule
		{
			get
			{
				return this.donneesBehFamRule;
			}
			set
			{
				this.donneesBehFamRule = value;
			}
		}

		public BehFam BehFam
		{
			get
			{
				return this.behFam;
			}
			set
			{
				this.behFam = value;
			}
		}

		/// <summary>
		/// The record keeps the rule type as a short, and this property casts it to and from
		/// TypeRule. A stored number with no matching TypeRule member comes back as an unnamed enum
		/// value instead of raising an error.
		/// </summary>
		public TypeRule RuleType 
		{
			get
			{
				return (TypeRule)donneesBehFamRule.RuleType;
			}
			set
			{
				donneesBehFamRule.RuleType=(short)value;
			}
		}

		public Behav Behav1 
		{
			get
			{
				return this.behav1;
			}
			set
			{
				this.behav1 = value;
			}
		}

		public Behav Behav2 
		{
			get
			{
				return this.behav2;
			}
			set
			{
				this.behav2 = value;
			}
		}

		public Behav Behav3 
		{
			get
			{
				return this.behav3;
			}
			set
			{
				this.behav3 = value;
			}
		}

		public Behav Behav4 
		{
			get
			{
				return this.behav4;
			}
			set
			{
				this.behav4 = value;
			}
		}

		public Behav Behav5 
		{
			get
			{
				return this.behav5;
			}
			set
			{
				this.behav5 = value;
			}
		}
		#endregion
		
	}
}
