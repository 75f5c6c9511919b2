using System;
using System.Data;
using System.Globalization;

using LogBase;
using LogCatalogue;
using LogASA;

// Using Anywhere currency library
using iAnywhere.Data.AsaClient;


namespace LogADCatalogue
{
	/// <summary>
	/// Résumé de ADCodification.
	/// </summary>
	public class ADCodification
	{
		/// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Permet d'être multilingue
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADCodification(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Returns the codification whose nCode is parCode, or null when there is none. Only the
		/// first matching row is used.
		/// </summary>
		public Codification Lire(short parCode)
		{
			string requete = "SELECT nIdCode, szCodeName, szCodeLabel, nTypePicto , nIdPicto" +
							 " FROM Codification" +
							 " WHERE nCode = " + parCode.ToString();

			// Execution sans controle des erreurs de la procedure
			AsaDataReader adoReaderCodification = (AsaDataReader) this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			// Lecture Refgroupe en entrée
			if (adoReaderCodification.Read())
			{
				Codification codification = new Codification();
				
				// champs user1
				codification.DonneesCodification.ID = (short)adoReaderCodification.GetValue(0);
				// The code is not selected, so it is copied from the parameter.
				codification.DonneesCodification.Code = parCode;


				codification.DonneesCodification.Nom = (string) adoReaderCodification.GetValue(1);
				
				// The label column may be NULL, in which case Libelle keeps its default. The other
				// columns are cast directly and would throw on NULL.
				if(adoReaderCodification.GetValue(2) != System.DBNull.Value)
				{
					codification.DonneesCodification.Libelle = (string) adoReaderCodification.GetValue(2);
				}

				// lecture Type pictoDefaut
				codification.DonneesCodification.TypePicto = (short) adoReaderCodification.GetValue(3);

				// lecture PictoGrp
				codification.DonneesCodification.IDPictoDefaut = (short) adoReaderCodification.GetValue(4);
				// The picto is read while this reader is still open, and the reader is closed only
				// afterwards.
				ADPictoStructure adPictoStructure = new ADPictoStructure(this.m_baseCatalogue, this.m_cultureInfo);
				codification.PictoDefaut = adPictoStructure.Lire(codification.DonneesCodification.IDPictoDefaut);

				// Fermeture du reader
				adoReaderCodification.Close();

				return codification;
			}

			adoReaderCodification.Close();
			return null;
		}
	}
}
