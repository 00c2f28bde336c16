/*
 * Marks a property, possibly several times, with a key name and a read-only flag.
 */
using System;

namespace Torderel.SolvaVel.Interface.DataObjects {
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public sealed class ExcelFieldAttribute : Attribute {
		public string KeyName { get; set; }
		public bool IsReadOnly { get; set; }
	}
}
