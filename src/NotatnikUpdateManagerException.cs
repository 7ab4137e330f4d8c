using System;
using System.Windows.Forms;

namespace Notatnik
{
	/// <summary>
	/// Update manager exception
	/// </summary>
	public class NotatnikUpdateManagerException : Exception
	{
		/// <summary>
		/// Carries only a message; no inner exception is kept.
		/// </summary>
		public NotatnikUpdateManagerException(string s) : base(s)
		{
		}
	}
}
