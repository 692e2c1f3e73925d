/*
 * Holds one result row keyed by column name; Fill throws when two columns share a name, since Add
 * rejects duplicate keys.
 */
namespace Pelnovex.Web.Storage
{
	using System;
	using System.Collections.Generic;

	using System.Data.SqlClient;

	public sealed class DataRow : Dictionary<string, Object>
	{
		public void Fill(SqlDataReader reader)
		{
			for (int index = 0; index < reader.FieldCount; index++)
			{
				this.Add(reader.GetName(index), reader.GetValue(index));
			}
		}
	}
}
