/*
 * Plain data holder for one cable's catalogue description: names and materials as strings, wire
 * count and numbering as short, cross sections and the two IBC values as float, and a style code
 * as int. It has no logic. Every property reads or writes its field directly with no check, so any
 * value passes through unchanged, including null strings, negative counts and negative sections.
 */
using System;


namespace LogCatalogue
{
	// -- DCable ------------------------------------------------------------------
	public class DCable
	{
		private string		name;			// Nom commercial
		private	string		label;			// Intitulé
		private int			style;			// Style : enum InPRES.Cable.Style
		private string		material;		// Matériau
		private string		insulator;		// Isolant
		private string		sheath;			// Gaine
		private short		nbWire;			// Nb de conducteurs
		private float		wireSection;	// Section conducteur (phase)
		private float		neutralWireSection;	// Section neutre
		private float		pEWireSection;	// Section PE
		private float		iBCableBuried;	// IBC cable enterre
		private float		iBCable;		// IBC cable a l'air libre
		private short		numbering;		// Numerotation
		private string		type;			// Type

		//	----------------------------------------------------------------------
		public DCable()
		{
			// Every string starts as an empty string and every number as 0, so a new DCable
			// returns no null from its getters unless a caller later sets null.
			this.name	  = "";
			this.label	  = "";
			this.style	  = 0;
			this.material = "";
			this.insulator= "";
			this.sheath   = "";
			this.nbWire	  = 0;
			this.wireSection = 0;
			this.neutralWireSection = 0;
			this.pEWireSection = 0;
			this.iBCableBuried = 0;
			this.iBCable = 0;
			this.numbering = 0;
			this.type	   = "";
		}

		#region Properties
		//	----------------------------------------------------------------------
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		//	----------------------------------------------------------------------
		public string Label
		{
			get { return this.label; }
			set { this.label = value; }
		}
		//	----------------------------------------------------------------------
		public int Style
		{
			// Style is kept as a bare int, so the setter accepts any integer, not only values
			// defined by the enum named in the field comment.
			get { return this.style; }
			set { this.style = value; }
		}
		//	----------------------------------------------------------------------
		public string Material
		{
			get { return this.material; }
			set { this.material = value; }
		}
		//	----------------------------------------------------------------------
		public string Insulator
		{
			get { return this.insulator; }
			set { this.insulator = value; }
		}
		//	----------------------------------------------------------------------
		public string Sheath
		{
			get { return this.sheath; }
			set { this.sheath = value; }
		}
		//	----------------------------------------------------------------------
		public short NbWire
		{
			// NbWire is a short, so the largest count it can hold is 32767.
			get { return this.nbWire; }
			set { this.nbWire = value; }
		}
		//	----------------------------------------------------------------------
		public float WireSection
		{
			// The phase, neutral and PE sections are stored independently; nothing here derives
			// the neutral or PE section from the phase section or checks them against it.
			get { return this.wireSection; }
			set { this.wireSection = value; }
		}
		//	----------------------------------------------------------------------
		public float NeutralWireSection
		{
			get { return this.neutralWireSection; }
			set { this.neutralWireSection = value; }
		}
		//	----------------------------------------------------------------------
		public float PEWireSection
		{
			get { return this.pEWireSection; }
			set { this.pEWireSection = value; }
		}
		//	----------------------------------------------------------------------
		public float IBCableBuried
		{
			// The buried and open-air IBC values are separate fields, and neither is computed from
			// the other.
			get { return this.iBCableBuried; }
			set { this.iBCableBuried = value; }
		}
		//	----------------------------------------------------------------------
		public float IBCable
		{
			get { return this.iBCable; }
			set { this.iBCable = value; }
		}
		//	----------------------------------------------------------------------
		public short Numbering
		{
			get { return this.numbering; }
			set { this.numbering = value; }
		}
		//	----------------------------------------------------------------------
		public string Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		#endregion
	}
}
