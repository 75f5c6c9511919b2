/*
 * Holds the stored fields of a catalogue reference, from identifiers and codes to price, discount,
 * ordered quantity and file names, with three copy methods that differ in what they carry over.
 * Copie copies a few commercial fields, but only for three type values, and otherwise returns
 * null. CopyCurrentInstance copies the same fields for any type. Clone adds the codes, packaging,
 * unit, file names and family. None of them copies IDReference, IDCatalogue, IDBehGrp,
 * IDBehFamPro, IDCateg or IDSisterRef, which stay at -1 in every copy.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DReference.
	/// </summary>
	public class DReference : ICloneable
	{
		private short idReference;
		private short idCatalogue;
		private string reference;
		private string referenceLocale;
		private string libelle;
		private string codeProduit;
		private string codeFabriquant;
		private int qteEmballage;
		private double prix;
		private int type;
		private short idBehGrp;
		private short idBehFamPro;
		private string fichierPicture;
		private string fichierImage;
		private short idCateg;
		private double remise;
		private int qteCommandee;
		private short unite;
		private short refType;
		private string fichierDrawing;
		private short idSisterRef;
		private short nbDemiModules;
		private short idFamily;

		/// <summary>
		/// Identifiers start at -1, the product and manufacturer codes at six zeros, and
		/// qteCommandee, remise and nbDemiModules also at -1. unite and refType start at 0, and the
		/// text fields as empty strings.
		/// </summary>
		public DReference()
		{
			idReference = -1;
			idCatalogue = -1;
			idFamily = -1 ;
			reference = "";
			referenceLocale = "";
			libelle = "";
			codeProduit = "000000";
			codeFabriquant = "000000";
			qteEmballage = 0;
			prix = 0.0D;
			// Convert.ToInt32 on an enum yields its underlying number, so type holds the int form
			// of TypeReference.NonDefini, not the enum itself.
			type = Convert.ToInt32(TypeReference.NonDefini);
			qteCommandee = -1;
			idBehGrp=-1;
			idBehFamPro=-1;
			fichierPicture="";
			idCateg=-1;
			remise=-1;
			unite = 0;
			refType = 0;
			fichierDrawing = "";
			fichierImage = "";
			idSisterRef=-1;
			nbDemiModules = -1;
		}

		#region Propriétés
		public short IDReference
		{
			get
			{
				return this.idReference;
			}
			set
			{
				this.idReference = value;
			}
		}

		public short IDCatalogue
		{
			get
			{
				return this.idCatalogue;
			}
			set
			{
				this.idCatalogue = value;
			}
		}

		public int QteEmballage
		{
			get
			{
				return this.qteEmballage;
			}
			set
			{
				this.qteEmballage = value;
			}
		}

		public string Reference 
		{
			get
			{
				return this.reference;
			}
			set
			{
				this.reference = value;
			}
		}

		public string ReferenceLocale
		{
			get
			{
				return this.referenceLocale;
			}
			set
			{
				this.referenceLocale = value;
			}
		}

		public string Libelle 
		{
			get
			{
				return this.libelle;
			}
			set
			{
				this.libelle = value;
			}
		}

		public string CodeProduit 
		{
			get
			{
				return this.codeProduit;
			}
			set
			{
				this.codeProduit = value;
			}
		}

		public string CodeFabriquant
		{
			get
			{
				return this.codeFabriquant;
			}
			set
			{
				this.codeFabriquant = value;
			}
		}

		public double Prix
		{
			get
			{
				return this.prix;
			}
			set
			{
				this.prix = value;
			}
		}

		public int Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public short IDBehGrp
		{
			get
			{
				return this.idBehGrp;
			}
			set
			{
				this.idBehGrp = value;
			}
		}

		public short IDBehFamPro
		{
			get
			{
				return this.idBehFamPro;
			}
			set
			{
				this.idBehFamPro = value;
			}
		}

		public string FichierPicture
		{
			get
			{
				return this.fichierPicture;
			}
			set
			{
				this.fichierPicture = value;
			}
		}

		public string FichierImage 
		{
			get
			{
				return this.fichierImage;
			}
			set
			{
				this.fichierImage = value;
			}
		}

		public short IDCateg
		{
			get
			{
				return this.idCateg;
			}
			set
			{
				this.idCateg = value;
			}
		}

		public double Remise
		{
			get
			{
				return this.remise;
			}
			set
			{
				this.remise = value;
			}
		}


		public int QuantiteCommandee
		{
			get
			{
				return this.qteCommandee;
			}
			set
			{
				this.qteCommandee = value;
			}
		}

		public short Unite 
		{
			get
			{
				return this.unite;
			}
			set
			{
				this.unite = value;
			}
		}

		public short RefType 
		{
			get
			{
				return this.refType;
			}
			set
			{
				this.refType = value;
			}
		}

		public string FichierDrawing 
		{
			get
			{
				return this.fichierDrawing;
			}
			set
			{
				this.fichierDrawing = value;
			}
		}

		public short IDSisterRef
		{
			get
			{
				return this.idSisterRef;
			}
			set
			{
				this.idSisterRef = value;
			}
		}

		public short NbDemiModules
		{
			get
			{
				return this.nbDemiModules;
			}
			set
			{
				this.nbDemiModules = value;
			}
		}
		public short IDFamily
		{
			get
			{
				return this.idFamily;
			}
			set
			{
				this.idFamily = value;
			}
		}
		/// <summary>
		/// Si Type est egal aux trois qui doivent être copies, on clone, sinon, il renvoi null.
		/// </summary>
		public object Copie()
		{
			// Only the type values 4, 32768 and 65536 produce a copy. A reference of type 4 gives
			// a new DReference with Reference, Libelle, Prix, Type, Remise, QuantiteCommandee and
			// NbDemiModules copied. A reference of type 8 gives null, so callers must check the
			// result.
			if ( (type == 4) || (type == 32768) || (type == 65536) )		
			{
				DReference unClone = new DReference();
				unClone.Reference = this.reference;
				unClone.Libelle = this.libelle;
				unClone.Prix = this.prix;
				unClone.Type = this.type;
				unClone.Remise = this.remise;
				unClone.QuantiteCommandee = this.qteCommandee ;
				unClone.NbDemiModules = this.nbDemiModules ;			
			
				return unClone;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region METHODES
		/// <summary>
		/// Copies the same seven fields as Copie but with no type test, so it never returns null.
		/// Every other field keeps its constructor default.
		/// </summary>
		public object CopyCurrentInstance()
		{			
			DReference unClone = new DReference();
			unClone.Reference = this.reference;
			unClone.Libelle = this.libelle;
			unClone.Prix = this.prix;
			unClone.Type = this.type;
			unClone.Remise = this.remise;
			unClone.QuantiteCommandee = this.qteCommandee ;
			unClone.NbDemiModules = this.nbDemiModules ;			
			
			return unClone;
		}
		#endregion

		#region Clone Membres
		/// <summary>
		/// Starts from the same seven fields as CopyCurrentInstance, then adds ReferenceLocale,
		/// both codes, QteEmballage, the picture, drawing and image file names, Unite, RefType and
		/// IDFamily. The six link identifiers remain -1 in the clone.
		/// </summary>
		public object Clone()
		{
			DReference unClone = new DReference();
			unClone.Reference = this.reference;
			unClone.Libelle = this.libelle;
			unClone.Prix = this.prix;
			unClone.Type = this.type;
			unClone.Remise = this.remise;
			unClone.QuantiteCommandee = this.qteCommandee ;
			unClone.NbDemiModules = this.nbDemiModules ;

			unClone.ReferenceLocale=this.referenceLocale;
			unClone.CodeProduit = this.codeProduit;
			// Writes the private field directly rather than through the property. Both store the
			// same value, since the setter does nothing else.
			unClone.codeFabriquant=this.codeFabriquant;
			unClone.QteEmballage= this.qteEmballage;
			unClone.Prix = this.prix;
			unClone.Type = this.type;
			unClone.QuantiteCommandee = this.qteCommandee ;
			unClone.FichierPicture = this.fichierPicture ;
			unClone.Unite = this.unite ;
			unClone.RefType = this.refType ;
			unClone.FichierDrawing = this.fichierDrawing ;
			unClone.FichierImage =this.fichierImage ;
			unClone.NbDemiModules = this.nbDemiModules;

			unClone.IDFamily = this.idFamily;
			return unClone;
		}
		#endregion



	}
}
