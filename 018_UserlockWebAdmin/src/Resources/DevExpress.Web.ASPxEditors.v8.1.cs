/*
 * Gives typed read access to localized strings from the App_GlobalResources assembly: calendar
 * button captions and default, regular-expression and required-field validation messages. Every
 * property looks up its key through one ResourceManager that is created the first time it is
 * needed. The lookup uses the culture in Culture, and when that is null the resource manager falls
 * back to the current UI culture. Setting Culture changes every later lookup.
 */
#pragma warning disable 1591

namespace Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DevExpress_Web_ASPxEditors_v8_1 {
        
        /// <summary>
        /// Created the first time it is used and then reused by every string property.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal DevExpress_Web_ASPxEditors_v8_1() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check has no lock, so two threads that start at the same time may each build
                // a manager; the value assigned last is the one kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the compiled resource set inside
                    // App_GlobalResources, which is loaded by its assembly name. A wrong name
                    // makes every lookup fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.DevExpress_Web_ASPxEditors_v8_1", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Null until something sets Culture, which leaves culture selection to the resource
        /// manager.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ASPxEditorsStringId_Calendar_Cancel {
            get {
                // The resource key uses a dot where the property name uses an underscore.
                // GetString returns null if the key is absent for the culture and all its
                // fallbacks.
                return ResourceManager.GetString("ASPxEditorsStringId.Calendar_Cancel", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_Calendar_Clear {
            get {
                return ResourceManager.GetString("ASPxEditorsStringId.Calendar_Clear", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_Calendar_OK {
            get {
                return ResourceManager.GetString("ASPxEditorsStringId.Calendar_OK", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_Calendar_Today {
            get {
                return ResourceManager.GetString("ASPxEditorsStringId.Calendar_Today", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_DefaultErrorText {
            get {
                // The default error text used by the editors, looked up in the same way as the
                // calendar captions.
                return ResourceManager.GetString("ASPxEditorsStringId.DefaultErrorText", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_RegExValidationErrorText {
            get {
                return ResourceManager.GetString("ASPxEditorsStringId.RegExValidationErrorText", resourceCulture);
            }
        }

        internal static string ASPxEditorsStringId_RequiredFieldErrorText {
            get {
                // The last entry, the required-field message. Each added entry follows this
                // pattern: a property that passes its key and resourceCulture to GetString.
                return ResourceManager.GetString("ASPxEditorsStringId.RequiredFieldErrorText", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
