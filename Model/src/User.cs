/*
 * Pairs a user name with a password, both fixed at construction; the properties are read-only and
 * neither value is checked.
 */
namespace Model
{
	public class User
	{
		#region Primitives.
		private string userName = "";
		private string password = "";
		#endregion

		#region Constructors etc.
		public User( string name, string pass)
		{
			userName = name;
			password = pass;
		}
		#endregion

		#region Accessors (set, get).
		public string UserName
		{
			get
			{
				return userName;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
		}
		#endregion
	}
}
