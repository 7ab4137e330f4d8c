/*
 * Keeps a fixed, ordered list of eleven startup tip strings, filled once by the static constructor
 * and read by index.
 */
using System.Collections;

namespace Notatnik
{
	public static class NotatnikStartupTips
	{
		private static ArrayList	m_Tips;
		static NotatnikStartupTips()
		{
			m_Tips = new ArrayList();

			m_Tips.Add("...you have just installed SketchPal, a perfect solution for keeping notes, records, templates and many other pieces of text?");
			m_Tips.Add("Tip 1");
			m_Tips.Add("Tip 2");
			m_Tips.Add("Tip 3");
			m_Tips.Add("Tip 4");
			m_Tips.Add("Tip 5");
			m_Tips.Add("Tip 6");
			m_Tips.Add("Tip 7");
			m_Tips.Add("Tip 8");
			m_Tips.Add("Tip 9");
			m_Tips.Add("Tip 10");

		}

		/// <summary>
		/// idx must lie between 0 and GetCount() - 1; any other value makes ArrayList throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string GetTip(int idx)
		{
			return (string)m_Tips[idx];
		}

		public static int GetCount()
		{
			return m_Tips.Count;
		}
	}
}
