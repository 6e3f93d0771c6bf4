namespace PW_PowerMeasurementSoftware.Properties {
    /// <summary>
    ///   ユーザー設定（user.config）：接続した電源計、表示言語、アップグレード済みフラグ
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   接続した電源計（XML で保存）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        public global::EvnoVia.CCommTargets ConnectTargets {
            get {
                return ((global::EvnoVia.CCommTargets)(this["ConnectTargets"]));
            }
            set {
                this["ConnectTargets"] = value;
            }
        }
        
        /// <summary>
        ///   表示言語のカルチャ名（空はOSの設定）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        /// <summary>
        ///   以前のバージョンの設定を引き継ぎ済みのときtrue
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsUpgrade {
            get {
                return ((bool)(this["IsUpgrade"]));
            }
            set {
                this["IsUpgrade"] = value;
            }
        }
    }
}
