/*
 * Runs parameterized SQL commands against SQL Server over a single connection that Connection
 * opens on first use and reopens after any close. BeginTrans stores a transaction that every later
 * command joins until Commit or Rollback clears it and closes the connection. Command failures
 * surface as DbException carrying the query text.
 */
namespace Pelnovex.Web.Storage
{
	using System;
	using System.Data;
	using System.Data.SqlClient;


	sealed class DbProvider : IDisposable
	{
		#region IDisposable

		public void Dispose()
		{
			this.Close();
		}

		#endregion

		private SqlConnection m_Connection;
		private SqlTransaction m_Transaction;
		private readonly string m_ConnectionString;

		public bool IsTrans
		{
			get
			{
				return this.m_Transaction != null;
			}
		}

		public void Close()
		{
			if (this.m_Connection != null)
				this.m_Connection.Close();
		}

		public DbProvider(string connectionString)
		{
			this.m_ConnectionString = connectionString;
		}

		/// <summary>
		/// Calling this again while a transaction exists keeps that transaction and returns true;
		/// failing to open the connection or begin the transaction returns false with the
		/// connection closed.
		/// </summary>
		public bool BeginTrans()
		{
			try
			{
				if (this.m_Transaction == null)
					this.m_Transaction = this.Connection().BeginTransaction();
				return true;
			}
			catch (SqlException)
			{
				this.m_Transaction = null;
				if (this.m_Connection.State == ConnectionState.Open)
				{
					this.m_Connection.Close();
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true even when no transaction was started; either way the transaction is cleared
		/// and the connection closed, so later commands run outside any transaction.
		/// </summary>
		public bool Commit()
		{
			try
			{
				if (this.m_Transaction != null)
					this.m_Transaction.Commit();
				return true;
			}
			catch (SqlException)
			{
				this.m_Transaction.Rollback();
				return false;
			}
			finally
			{
				this.m_Transaction = null;
				if (this.m_Connection != null && this.m_Connection.State == ConnectionState.Open)
				{
					this.m_Connection.Close();
				}
			}

		}

		public void Rollback()
		{
			try
			{
				if (this.m_Transaction != null)
					this.m_Transaction.Rollback();
			}
			finally
			{
				this.m_Transaction = null;
				if (this.m_Connection != null && this.m_Connection.State == ConnectionState.Open)
				{
					this.m_Connection.Close();
				}
			}
		}

		public object Scalar(string queryString, params DataParam[] queryParams)
		{
			try
			{
				SqlCommand command = this.Command(queryString, queryParams);
				return command.ExecuteScalar();
			}
			catch (SqlException cmdException)
			{
				throw new DbException(queryString, cmdException.Message);
			}
		}

		/// <summary>
		/// The reader stays bound to the open connection; the caller must close the reader and,
		/// outside a transaction, the connection.
		/// </summary>
		public SqlDataReader Select(string queryString, params DataParam[] queryParams)
		{
			try
			{
				SqlCommand command = this.Command(queryString, queryParams);
				return command.ExecuteReader();
			}
			catch (SqlException cmdException)
			{
				throw new DbException(queryString, cmdException.Message);
			}
		}

		public int Update(string queryString, params DataParam[] queryParams)
		{
			try
			{
				SqlCommand command = this.Command(queryString, queryParams);
				return command.ExecuteNonQuery();
			}
			catch (SqlException cmdException)
			{
				throw new DbException(queryString, cmdException.Message);
			}
		}

		/// <summary>
		/// Reuses the same SqlConnection object across calls, reopening it when an earlier Close
		/// left it shut.
		/// </summary>
		private SqlConnection Connection()
		{
			if (this.m_Connection == null)
				this.m_Connection = new SqlConnection(this.m_ConnectionString);
			if (this.m_Connection.State != ConnectionState.Open)
				this.m_Connection.Open();
			return this.m_Connection;
		}

		SqlCommand Command(string commandString, params DataParam[] commandParams)
		{
			// Passing m_Transaction, which is null outside a transaction, enlists the command in
			// whatever transaction BeginTrans opened.
			SqlCommand command = new SqlCommand(commandString, this.Connection(), this.m_Transaction);
			command.CommandTimeout = 10000;
			for (int i = 0; i < commandParams.Length; i++)
			{
				command.Parameters.AddWithValue(commandParams[i].Name, commandParams[i].Value);
			}
			return command;
		}
	}
}
