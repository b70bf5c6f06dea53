/*
 * Typed header collection with two lookups: a predicate filter that returns a new collection, and
 * a search for the first header of a given class. HeaderSelector turns a header id into such a
 * predicate.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// A type safe collection for obex headers (id is not checked)
	/// </summary>
	internal sealed class HeaderCollection : Collection_CommonImpl < Header >
	{
		public HeaderCollection Select(Predicate <Header > predicate)
		{
			HeaderCollection result = new HeaderCollection();
			base.Select(predicate, result);
			return result;
		}

		public T Select <T> ()
			where T : Header
		{
			for (int i = 0; i < Count; i++)
			{
				// The as-cast matches T or any subclass of it, so the first such member wins; null
				// is returned when none matches.
				T result = this.members[i] as T;
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
	};

	internal class  HeaderSelector  
	{
		byte mHeaderId;

		public HeaderSelector(byte header_id)
		{
			mHeaderId = header_id;
		}

		public bool Match(Header h)
		{
			return h.ID == mHeaderId;
		}

		internal static Predicate <Header > Selector(byte header_id)
		{
			return new Predicate <Header > (new HeaderSelector(header_id).Match);
		}
	}
}
