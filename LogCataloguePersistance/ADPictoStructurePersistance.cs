/*
 * Loads picto structure records from the PictoStructureUT table and keeps one shared instance per
 * id in a static table, refreshing its fields on every read. Reading by id fills the cached
 * instance from a single row. The list read walks all ids in nOrder order, reads each through the
 * per-id Lire with one extra query per row, and keeps only the pictos whose type shares at least
 * one flag with the requested type.
 */
using System;
using System.Data;
using System.Collections;
using iAnywhere.Data.AsaClient;

using LogBase;
using LogCatalogue;

using LogASA;
using LogPreference;


namespace LogCataloguePersistance
{
	public static class ADPictoStructurePersistance
	{
    #region Attributs d'instances (dynamiques) -----------------------------

    /// <summary>
    /// Cache of picto instances keyed by their short id, shared by all threads and only touched
    /// under its SyncRoot lock.
    /// </summary>
    static Hashtable m_pictoStructuresTable = new Hashtable();

    #endregion
    #region Méthodes d'instances (dynamiques) -----------------------------

    /// <summary>
    /// Returns the cached instance for the id, or creates and caches one that has only its ID set.
    /// </summary>
    public static PictoStructure GetPictoStructure( short idPictoStructure )
    {
      lock ( m_pictoStructuresTable.SyncRoot )
      {
        PictoStructure pictoStructure = m_pictoStructuresTable[ idPictoStructure ] as PictoStructure;

        if ( pictoStructure == null )
        {
          pictoStructure = new PictoStructure();
          pictoStructure.LesDPictoStructure.ID = idPictoStructure;
          m_pictoStructuresTable.Add( idPictoStructure, pictoStructure );
        }

        return pictoStructure;
      }
    }

    /// <summary>
    /// Returns null without creating a cached instance when no row matches. The name, file name,
    /// type and order columns are unboxed directly and must not be NULL; only the label may be
    /// NULL.
    /// </summary>
    public static PictoStructure Lire( short parID, Database baseCatalogue )
    {
      string requete = "SELECT szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT" +
        " WHERE nIdPicto = " + parID.ToString();

      AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery( requete, Database.returnType.DataReader );

      if ( reader.Read() )
      {
        PictoStructure pictoStructure = GetPictoStructure( parID );

        pictoStructure.LesDPictoStructure.NomPicto = (string)reader.GetValue( 0 );

        if ( reader.GetValue( 1 ) != DBNull.Value )
          pictoStructure.LesDPictoStructure.Label = (string)reader.GetValue( 1 );

        pictoStructure.LesDPictoStructure.Fichier = (string)reader.GetValue( 2 );
        pictoStructure.LesDPictoStructure.Type = (short)reader.GetValue( 3 );
        pictoStructure.LesDPictoStructure.Ordre = (short)reader.GetValue( 4 );
        reader.Close();
        return pictoStructure;
      }

      reader.Close();
      return null;
    }

    public static void Lire( ref ListePictoStructure parListe, TypePictoStructure parTypePictoStructure, Database baseCatalogue )
    {
      string requete = "SELECT nIdPicto FROM PictoStructureUT ORDER BY nOrder ";

      AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery( requete, Database.returnType.DataReader );

      while ( reader.Read() )
      {
        // This per-id read runs while the outer reader is still open, so it is a nested query.
        PictoStructure pictoStructure = ADPictoStructurePersistance.Lire( (short)reader.GetValue( 0 ), baseCatalogue );
        // Bitwise AND of the two type values: type 6 asked for with 2 gives 2 and is kept, while
        // asked for with 1 it gives 0 and is skipped.
        if ( pictoStructure != null &&
             Convert.ToBoolean( pictoStructure.TypePicto & parTypePictoStructure ) )
          parListe.Add( pictoStructure );
      }
      reader.Close();
    }

    #endregion
	}
}
