using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de IDIncorrectException.
	/// </summary>
	public class IDIncorrectException : Exception
	{
		#region Constructeurs
		/// <summary>
		/// Takes only a message; no inner exception can be attached.
		/// </summary>
		public IDIncorrectException(string parMessage) : 
			base(parMessage)
		{

		}
		#endregion
	}
}
