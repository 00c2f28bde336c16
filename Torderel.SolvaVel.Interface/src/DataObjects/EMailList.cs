/*
 * Wraps an ArrayList behind the non-generic IList interface, so any object can be stored, not only
 * EMail. Every IList, ICollection and IEnumerable member forwards straight to the inner list.
 * AddNew appends a blank EMail, and AktivEMail is a plain public field kept beside the items.
 */
using System;
using System.Collections;

namespace Torderel.SolvaVel.Interface.DataObjects {
	public class EMailList : IList {
		/// <summary>
		/// Typed as IList but created as an ArrayList in the constructor, so IsReadOnly and
		/// IsFixedSize report false and Add returns the new item's index.
		/// </summary>
		private IList _data;

		public EMailList() {
			_data = new ArrayList();
		}

		#region IList Member

		public int Add(object value) {
			return _data.Add(value);
		}

		public bool Contains(object value) {
			return _data.Contains(value);
		}

		public void Clear() {
			_data.Clear();
		}

		public int IndexOf(object value) {
			return _data.IndexOf(value);
		}

		public void Insert(int index, object value) {
			_data.Insert(index, value);
		}

		public bool IsReadOnly {
			get { return _data.IsReadOnly; }
		}

		public void Remove(object value) {
			_data.Remove(value);
		}

		public void RemoveAt(int index) {
			_data.RemoveAt(index);
		}

		public object this[int index] {
			get { return _data[index]; }
			set { _data[index] = value; }
		}

		#endregion
		#region ICollection Member

		public void CopyTo(Array array, int index) {
			_data.CopyTo(array, index);
		}

		public int Count {
			get { return _data.Count; }
		}

		public bool IsSynchronized {
			get { return _data.IsSynchronized; }
		}

		public object SyncRoot {
			get { return _data.SyncRoot; }
		}

		#endregion
		#region IEnumerable Member

		public IEnumerator GetEnumerator() {
			return _data.GetEnumerator();
		}

		#endregion

		public EMail AktivEMail;

		/// <summary>
		/// Appends an EMail whose strings are null and whose flags are false; unlike Add, the new
		/// index is not returned.
		/// </summary>
		public void AddNew() {
			var tmp = new EMail();
			_data.Add(tmp);
		}

		public bool IsFixedSize {
			get { return _data.IsFixedSize; }
		}
	}
}
