using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de IDNonDefiniException.
	/// </summary>
	public class IDNonDefiniException : Exception
	{
		/// <summary>
		/// Only a message constructor exists, so the message is required whenever this is thrown.
		/// </summary>
		public IDNonDefiniException(string parMessage) : base (parMessage) {}
	}
}
