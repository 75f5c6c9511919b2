/*
 * Reads the LienSymbolNewRef row that ties a reference id to a SymbolNew id and, unless that id is
 * -1, loads the symbol through ADSymbolNew. Both Lire overloads use only the first returned row
 * and return null when there is none; the Reference overload also links the Reference object it is
 * given.
 */
using System.Xml.Serialization;



using LogBase;



using LogCatalogue;

using LogASA;

using System.Globalization;

using iAnywhere.Data.AsaClient;





namespace LogADCatalogue

{
	/// <summary>

	/// Description résumée de ADLienSymbolNewRef.

	/// </summary>

	public class ADLienSymbolNewRef

	{

		private Database m_baseCatalogue;



		private CultureInfo m_cultureInfo;



		public ADLienSymbolNewRef(Database parBaseCatalogue, CultureInfo parCultureInfo)

		{

			m_baseCatalogue = parBaseCatalogue;

			m_cultureInfo = parCultureInfo;

		}



		/// <summary>
		/// Closes the reader before loading the symbol, so ADSymbolNew's query runs after this one
		/// is finished. The result's Reference is not set here.
		/// </summary>
		public LienSymbolNewRef Lire(short parIDReference)

		{

			string lRequete = "SELECT nIdSymbolNew " +

							"FROM LienSymbolNewRef " +

							"WHERE nIdRef = " + parIDReference.ToString();



			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			if ( READER.Read() )

			{

				LienSymbolNewRef lLienSymbolNewRef = new LienSymbolNewRef();



				lLienSymbolNewRef.DonneesLienSymbolNewRef.IDReference = parIDReference;

				lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew = (short)READER.GetValue(0);

				

				READER.Close();



				// -1 in nIdSymbolNew means no symbol, so SymbolNew is left as the new object had
				// it.
				if (lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew != -1)

				{

					ADSymbolNew lAD = new ADSymbolNew(m_baseCatalogue, m_cultureInfo);

					lLienSymbolNewRef.SymbolNew = lAD.Lire(lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew);

				}



				return lLienSymbolNewRef;

			}



			READER.Close();



			return null;

		}

		

		/// <summary>
		/// A null reference returns null without querying. Unlike the id overload, this one keeps
		/// the reader open while the symbol is loaded and closes it afterwards.
		/// </summary>
		public LienSymbolNewRef Lire(Reference parReference)

		{

			if (parReference == null)

			{

				return null;

			}



			string lRequete = "SELECT nIdSymbolNew " +

							"FROM LienSymbolNewRef " +

							"WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

			

			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			if ( READER.Read() )

			{

				LienSymbolNewRef lLienSymbolNewRef = new LienSymbolNewRef();



				lLienSymbolNewRef.DonneesLienSymbolNewRef.IDReference = parReference.DonneesReference.IDReference;

				lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew = (short)READER.GetValue(0);



				lLienSymbolNewRef.Reference = parReference;



				if (lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew != -1)

				{

					ADSymbolNew lAD = new ADSymbolNew(m_baseCatalogue, m_cultureInfo);

					lLienSymbolNewRef.SymbolNew = lAD.Lire(lLienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew);

				}



				READER.Close();



				return lLienSymbolNewRef;

			}



			READER.Close();



			return null;

		}

	}

}
