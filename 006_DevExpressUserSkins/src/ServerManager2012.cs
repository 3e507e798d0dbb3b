/*
 * Supplies a two-element skin name array, newly allocated on each property read.
 */
using DevExpress.Skins;

namespace DevExpress.UserSkins {
	public class ServerManager2012 {
		public ServerManager2012() { }
		public string[] SkinInfo1 { get { return new string[] { "ServerManager2012", "servermanager2012." }; }
		}
	}
}
