using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The base of the typed collections: an ordered list of T with type-safe add, remove, filter,
	/// sort and conversion between collections of related element types.
	/// </summary>
	/// <typeparam name="T">Interface of objects that are allowed into this collection.</typeparam>
	public abstract class Collection_CommonImpl<T> : IEnumerable<T>
	{
		/// <summary>The elements, in collection order.</summary>
		protected List<T> members = new List<T>();

		/// <summary>Class <see cref="Collection_CommonImpl&lt;T&gt;"/> constructor.</summary>
		protected Collection_CommonImpl() {}

		/// <summary>Number of elements.</summary>
		public int Count
		{
			get { return members.Count; }
		}

		/// <summary>The element at index.</summary>
		public T this[int index]
		{
			get { return members[index]; }
			set { members[index] = value; }
		}

		/// <summary>Appends an item.</summary>
		public void Add(T item)
		{
			members.Add(item);
		}

		/// <summary>Appends the items of another collection in their order; null adds nothing.</summary>
		public void Add(Collection_CommonImpl<T> items)
		{
			if (items != null)
				members.AddRange(items.members);
		}

		/// <summary>Removes the first occurrence of item; false if it is not held.</summary>
		public bool Remove(T item)
		{
			return members.Remove(item);
		}

		/// <summary>Appends to target the items the predicate accepts, in collection order.</summary>
		protected void Select(Predicate<T> predicate, Collection_CommonImpl<T> target)
		{
			foreach (T item in members)
			{
				if (predicate(item))
					target.members.Add(item);
			}
		}

		/// <summary>Sorts with the default comparer of T.</summary>
		public void Sort()
		{
			Sort(Comparer<T>.Default);
		}

		/// <summary>
		/// Sorts with comparer. The sort is stable: items that compare equal keep their order.
		/// </summary>
		public void Sort(IComparer<T> comparer)
		{
			members = members.OrderBy(item => item, comparer).ToList();
		}

		/// <summary>
		/// Appends the items of source that are T, in their order; the other items are left out.
		/// </summary>
		internal void ConvertFrom<U>(Collection_CommonImpl<U> source)
		{
			if (source == null)
				return;
			foreach (U item in source.members)
			{
				object obj = item;
				if (obj is T)
					members.Add((T)obj);
			}
		}

		/// <summary>Enumerates the elements in collection order.</summary>
		public IEnumerator<T> GetEnumerator()
		{
			return members.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
