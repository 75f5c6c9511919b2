namespace LogCataloguePersistance
{
	/// <summary>
	/// Constantes de la couche de persistance
	/// </summary>
	internal static class Const
	{
		/// <summary>
		/// Décalage utilisé pour construire les clés composées
		/// </summary>
		internal static short KEY_SIZE = 16;
	}
}
