using System;
using System.Collections;

namespace Aspose.Network.Logging
{
	/// <summary>
	/// Represents a collection of <see cref="IAppender"/> objects.
	/// </summary>
	public class AppenderCollection : CollectionBase, IEnumerable
	{ 
		/// <summary>
		/// Initializes a new instance of the <see cref="AppenderCollection"/> class.
		/// </summary>
		public AppenderCollection()
		{
		}

		/// <summary>
		/// Adds an <see cref="IAppender"/> with the specified value to the end of the 
		/// <see cref="AppenderCollection"/>.
		/// </summary>
		/// <param name="value">
		/// An <see cref="IAppender"/> to add to the <see cref="AppenderCollection"/>. The value can be null.
		/// </param>
		/// <returns>
		/// The <see cref="AppenderCollection"/> index at which the item has been added.
		/// </returns>
		/// <seealso cref="Insert"/>
		public int Add(IAppender value)
		{
			// Goes through InnerList rather than List, so CollectionBase's OnValidate and OnInsert
			// hooks are not called. Null and duplicates are accepted; the returned index equals
			// the previous Count.
			return InnerList.Add(value);
		}

		/// <summary>
		/// Determines whether an element is in the <see cref="AppenderCollection"/>
		/// </summary>
		/// <param name="item">
		/// The <see cref="IAppender"/> to locate in the <see cref="AppenderCollection"/>. 
		/// The value can be null.
		/// </param>
		/// <returns>
		/// true if item is found in the <see cref="AppenderCollection"/>; otherwise, false.
		/// </returns>
		/// <seealso cref="IndexOf"/>
		public bool Contains(IAppender item)
		{
			// Matches by Equals, so null can be found if it was added.
			return InnerList.Contains(item);
		}

		/// <summary>
		/// Searches for the specified <see cref="IAppender"/> and returns the index of the first 
		/// occurrence within the entire <see cref="AppenderCollection"/>.
		/// </summary>
		/// <param name="value">
		/// The <see cref="IAppender"/> to locate in the <see cref="AppenderCollection"/>.
		/// The value can be null.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence of value in the <see cref="AppenderCollection"/>, 
		/// if found; otherwise, -1.
		/// </returns>
		public int IndexOf(IAppender value)
		{
			// Returns -1 when absent; that is never a valid index.
			return InnerList.IndexOf(value);
		}

		/// <summary>
		/// Inserts an <see cref="IAppender"/> into the <see cref="AppenderCollection"/> at the 
		/// specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">
		/// The <see cref="IAppender"/> to insert. The value can be null.
		/// </param>
		/// <seealso cref="Add"/>
		public void Insert(int index, IAppender value)
		{
			// Index must lie from 0 through Count, or ArrayList throws
			// ArgumentOutOfRangeException. Inserting at Count behaves like Add.
			InnerList.Insert(index, value);
		}

		/// <summary>
		/// Removes the first occurrence of a specific <see cref="IAppender"/> from the 
		/// <see cref="AppenderCollection"/>.
		/// </summary>
		/// <param name="value">
		/// The <see cref="IAppender"/> to remove from the <see cref="AppenderCollection"/>.
		/// The value can be null.
		/// </param>
		/// <seealso cref="CollectionBase.RemoveAt"/>
		public void Remove(IAppender value)
		{
			// Does nothing if the value is absent. Only the first of several duplicates is
			// removed.
			InnerList.Remove(value);
		}
	}
}
