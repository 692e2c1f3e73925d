/*
 * Pairs a parameter name with a value; DbProvider adds each pair to a command through
 * AddWithValue, keyed by the name.
 */
namespace Pelnovex.Web.Storage
{
	using System;

	public sealed class DataParam
	{
		private string m_Name;
		private readonly Object m_Value;

		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}

		public Object Value
		{
			get
			{
				return this.m_Value;
			}
		}

		public DataParam(string name, Object value)
		{
			this.m_Name = name;
			this.m_Value = value;
		}
	}
}
