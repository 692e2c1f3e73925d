/*
 * Settable holder of a user code, a level and one boolean.
 */
namespace Pelnovex.Web.Roles {
	class User {
		public string UserCode { get; set; }
		public string Level { get; set; }
		public bool Flags { get; set; }

		public User() {
		}
	}
}
