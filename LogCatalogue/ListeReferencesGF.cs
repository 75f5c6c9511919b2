/*
 * ArrayList of ReferenceGF lines with lookups by reference, by reference and quantity, or by type
 * flag. Two lists compare equal when their counts match and every line of this list has a line
 * with the same reference and quantity in the other.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	public class ListeReferencesGF : ArrayList, IComparable 
	{
		public ListeReferencesGF()
		{
 
		}

		public ReferenceGF Rechercher (Reference parReference) 
		{
			if (parReference != null)
			{
				foreach (ReferenceGF uneReferenceGF in this)
				{
					if (uneReferenceGF.LaReference != null && uneReferenceGF.LaReference.Equals(parReference)) 
					{
						return (uneReferenceGF);
					}
				}
			}
			return null;
		}

		public ReferenceGF Rechercher(Reference parReference, int parQuantite)
		{
			if (parReference != null)
			{
				foreach (ReferenceGF uneReferenceGF in this)
				{
					if (uneReferenceGF.LaReference != null && uneReferenceGF.LaReference.Equals (parReference) && uneReferenceGF.LesDReferenceGF.Quantite == parQuantite) 
					{
						return (uneReferenceGF);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// NonDefini matches the first line that has a reference. Any other value matches the first
		/// line whose Type shares a flag bit with it.
		/// </summary>
		public ReferenceGF Rechercher(TypeReference parTypeReference) 
		{
			foreach (ReferenceGF uneReferenceGF in this)
			{
				if (uneReferenceGF.LaReference != null)
				{
					if (parTypeReference == TypeReference.NonDefini ||
						(uneReferenceGF.LaReference != null && Convert.ToBoolean(uneReferenceGF.LaReference.Type & parTypeReference)))
					{
						return (uneReferenceGF);
					}
				}
			}
			return null;
		}

		public Reference getFirstRef()
		{
			// Returns the first line's reference, or null for an empty list or for a first item
			// that is not a ReferenceGF.
			if (this == null || this.Count == 0)
				return null;

			ReferenceGF lReferenceGF = this[0] as ReferenceGF;
			if (lReferenceGF == null)
				return null;


			return lReferenceGF.LaReference;
		}

	public int CompareTo(object unObjet)
	{
	ListeReferencesGF g = unObjet as ListeReferencesGF;

	if(this.Count == g.Count)
	{
	bool egal = true;
	foreach(ReferenceGF cle in this)
	{
	if(g.Rechercher(cle.LaReference,cle.LesDReferenceGF.Quantite) == null)
	{
	egal = false;
	}
	}


	// si toute les clés de this sont dans g, alors their are the same
	if(egal == true)
	return 0;
	else
	return 1;
	}
	else
	{
	// When the counts differ, the longer list sorts after the shorter one. With equal counts, a
	// missing line gives 1, never -1.
	if(this.Count>g.Count)
	return 1;
	else
	return -1;
	}
	}


	public override bool Equals(Object unObjet)
	{
		return (CompareTo(unObjet)==0);
	}

	public override int GetHashCode()
	{
		// Equal lists have equal counts, so the count works as a hash that stays consistent with
		// Equals.
		return this.Count;
	
	}

	}

	}
