/*
 * Provides row-level reads and writes over one SQL Server connection that a DbProvider opens on
 * first use. Reads copy each result row into a DataRow dictionary, then close the reader. The
 * connection is also closed unless a transaction is running. So BeginChanges, then Update or
 * reads, then SaveChanges or CancelChanges all share one connection and transaction.
 */
namespace Pelnovex.Web.Storage
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	public sealed class DataContext : IDisposable
	{
		#region IDisposable

		public void Dispose()
		{
			if (m_Provider != null)
				m_Provider.Dispose();
		}

		#endregion

		private DbProvider m_Provider;

		public bool BeginChanges()
		{
			return m_Provider.BeginTrans();
		}

		public void CancelChanges()
		{
			m_Provider.Rollback();
		}

		public DataContext(string connectionString)
		{
			m_Provider = new DbProvider(connectionString);
		}

		/// <summary>
		/// Returns an empty DataRow when the query yields no rows; when it yields several, only the
		/// first is copied.
		/// </summary>
		public DataRow Find(string queryString, params DataParam[] filters)
		{
			DataRow row = new DataRow();
			SqlDataReader reader = m_Provider.Select(queryString, filters);
			try
			{
				if (reader != null && reader.HasRows)
				{
					reader.Read();
					row.Fill(reader);
				}
			}
			finally
			{
				// close 
				if (reader != null)
				{
					reader.Close();
					// Inside a transaction the connection has to stay open, because closing it
					// would end the pending transaction before SaveChanges.
					if (!m_Provider.IsTrans)
					{
						m_Provider.Close();
					}
				}
			}
			return row;
		}

		public bool SaveChanges()
		{
			return m_Provider.Commit();
		}

		public List<DataRow> Select(string queryString, params DataParam[] filters)
		{
			List<DataRow> rows = new List<DataRow>();
			SqlDataReader reader = m_Provider.Select(queryString, filters);
			try
			{
				if (reader != null && reader.HasRows)
				{
					while (reader.Read())
					{
						DataRow row = new DataRow();
						row.Fill(reader);
						rows.Add(row);

					}
				}
			}
			finally
			{
				// close 
				if (reader != null)
				{
					reader.Close();
					if (!m_Provider.IsTrans)
					{
						m_Provider.Close();
					}
				}
			}
			return rows;
		}

		public int Update(string queryString, params DataParam[] queryParams)
		{
			return m_Provider.Update(queryString, queryParams);
		}
	}
}
