/*
 * Carries the query text that failed alongside the SQL Server error message, so callers can report
 * both.
 */
using System;

namespace Pelnovex.Web.Storage
{
	public sealed class DbException : Exception
	{
		private string m_Command;

		public string Command
		{
			get
			{
				return this.m_Command;
			}
		}

		public DbException(string command, string message)
			: base(message)
		{
			this.m_Command = command;
		}
	}
}
