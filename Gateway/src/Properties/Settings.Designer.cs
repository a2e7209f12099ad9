using System.Windows.Forms;

namespace BeldeFen.Das.Gateway.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MinimiseOnClose
        {
            get
            {
                return ((bool)(this["MinimiseOnClose"]));
            }
            set
            {
                this["MinimiseOnClose"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimiseAtStartup
        {
            get
            {
                return ((bool)(this["MinimiseAtStartup"]));
            }
            set
            {
                this["MinimiseAtStartup"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoAuthenticate
        {
            get
            {
                return ((bool)(this["AutoAuthenticate"]));
            }
            set
            {
                this["AutoAuthenticate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoAuthenticatePassword
        {
            get
            {
                return ((string)(this["AutoAuthenticatePassword"]));
            }
            set
            {
                this["AutoAuthenticatePassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DeauthenticateOnExit
        {
            get
            {
                return ((bool)(this["DeauthenticateOnExit"]));
            }
            set
            {
                this["DeauthenticateOnExit"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReauthenticationCheckBoxValue
        {
            get
            {
                return ((bool)(this["ReauthenticationCheckBoxValue"]));
            }
            set
            {
                this["ReauthenticationCheckBoxValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SoakAuthenticateCount
        {
            get
            {
                return ((int)(this["SoakAuthenticateCount"]));
            }
            set
            {
                this["SoakAuthenticateCount"] = value;
            }
        }
    }
}
