/*
 * Supplies a fixed pair of strings through a read-only property, with no other state or behavior.
 */
namespace DevExpress.UserSkins {
    public class UlDockPanelNavBarSkin {
        public UlDockPanelNavBarSkin() {
        }
        public string[] SkinInfo1 {
            get {
                // A fresh two-element array is built on every read, so changes a caller makes
                // never persist.
                string[]defonutNames={"UlDockPanelNavBarSkin", "uldockpanelnavbarskin.",};
                return defonutNames ;
            }
        }
    }
}
