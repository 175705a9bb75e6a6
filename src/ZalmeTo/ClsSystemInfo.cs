/*
 * Static helpers that report on the running system and on this program: an OS description, the
 * attribute values and version of the executing assembly, the Documents folder, the application's
 * own folder, the executable registered to open http links, and platform and OEM strings read
 * through SystemParametersInfo. The methods do not depend on each other. The only shared state is
 * the static path field, which GetAppDirectory fills on its first call and returns after that. The
 * attribute getters expect the attribute to be declared on the assembly: GetCustomAttribute
 * returns null when it is absent, and the property read then throws.
 */
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Text;

namespace ZalmeTo {
    class ClsSystemInfo {
        /// <summary>
        /// Prefix that CodeBase URIs start with for local files; GetAppDirectory compares it using
        /// ordinal, case-sensitive string equality.
        /// </summary>
        private const string URL_PATH_HEADER = "file://";
        /// <summary>
        /// Cached result of GetAppDirectory; it stays null until the first call and is then reused
        /// for as long as the process runs.
        /// </summary>
        static string path;
        //==========================================================================================
        /// <summary>
        /// OSの情報を取得
        /// </summary>
        /// <returns></returns>
        public static string GetOSInfo() {
            string ret = "";
            string platformStr = "";

            // オペレーティング システムに関する情報を取得します。 
            OperatingSystem os = Environment.OSVersion;


            // バージョンチェック
            switch (os.Platform) {
                case PlatformID.Win32Windows:
                    platformStr = "OSは Windows 95 以降です。";
                    if (os.Version.Major >= 4) {
                        switch (os.Version.Minor) {
                            case 0:
                                platformStr = "OSは Windows 95 です。";
                                break;
                            case 10:
                                platformStr = "OSは Windows 98 です。";
                                break;
                            case 90:
                                platformStr = "OSは Windows Me です。";
                                break;
                        }
                    }

                    break;

                case PlatformID.Win32NT:
                    platformStr = "OSは Windows NT 以降です。";
                    switch (os.Version.Major) {
                        case 3:
                            switch (os.Version.Minor) {
                                case 0:
                                    platformStr = "OSは Windows NT 3 です。";
                                    break;
                                case 1:
                                    platformStr = "OSは Windows NT 3.1 です。";
                                    break;
                                case 5:
                                    platformStr = "OSは Windows NT 3.5 です。";
                                    break;
                                case 51:
                                    platformStr = "OSは Windows NT 3.51 です。";
                                    break;

                            }
                            break;

                        case 4:
                            if (os.Version.Minor == 0) {
                                platformStr = "OSは Windows NT 4.0 です。";
                            }
                            break;

                        case 5:
                            switch (os.Version.Minor) {
                                case 0:
                                    platformStr = "OSは Windows 2000 です。";
                                    break;
                                case 1:
                                    platformStr = "OSは Windows XP です。";
                                    break;
                                case 2:
                                    platformStr = "OSは Windows Server 2003 です。";
                                    break;
                            }
                            break;

                        case 6:
                            switch (os.Version.Minor) {
                                case 0:
                                    platformStr = "OSは Windows Vista";
                                    platformStr += " または Windows Server 2008 です。";
                                    break;
                                case 1:
                                    platformStr = "OSは Windows 7";
                                    platformStr += "または Windows Server 2008 R2 です。";
                                    break;
                            }
                            break;
                    }
                    break;

                case PlatformID.Win32S:
                    platformStr = "OSは Win32s です。";
                    break;

                case PlatformID.WinCE:
                    platformStr = "OSは Windows CE です。";
                    break;
                default:
                    platformStr = "(UnKnown)";
                    break;
            }

            // プラットフォームID
            ret = os.Platform.ToString();
            ret += " " + os.Version.ToString();

            return ret;
        }

        //==========================================================================================
        /// <summary>
        /// AssemblyTitleを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyTitle() {
            // AssemblyTitleの取得
            AssemblyTitleAttribute myTitle =
                (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyTitleAttribute));

            return myTitle.Title;
        }
        //==========================================================================================
        /// <summary>
        /// AssemblyDescriptionを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyDescription() {
            // AssemblyDescriptionの取得
            AssemblyDescriptionAttribute myDescription =
                (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyDescriptionAttribute));

            return myDescription.Description;
        }
        //==========================================================================================
        /// <summary>
        /// AssemblyCompanyを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyCompany() {
            // AssemblyCompanyの取得
            AssemblyCompanyAttribute myCompany =
                (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyCompanyAttribute));

            return myCompany.Company;
        }
        //==========================================================================================
        /// <summary>
        /// AssemblyProductを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyProduct() {
            // AssemblyProductの取得
            AssemblyProductAttribute myProduct =
                (AssemblyProductAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyProductAttribute));

            return myProduct.Product;
        }
        //==========================================================================================
        /// <summary>
        /// AssemblyCopyrightを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyCopyright() {
            // AssemblyCopyrightの取得
            AssemblyCopyrightAttribute myCopyright =
                (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyCopyrightAttribute));

            return myCopyright.Copyright;
        }
        //==========================================================================================
        /// <summary>
        /// AssemblyTrademarkを取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyTrademark() {
            // AssemblyTrademarkの取得
            AssemblyTrademarkAttribute myTrademark =
                (AssemblyTrademarkAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetExecutingAssembly(),
                    typeof(AssemblyTrademarkAttribute));

            return myTrademark.Trademark;
        }
        //==========================================================================================
        /// <summary>
        /// アセンブリバージョン取得
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyVersion() {
            // 自身を表すAssemblyの取得
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            // Versionの取得
            Version ver = myAssembly.GetName().Version;

            return ver.ToString();
        }
        //==========================================================================================
        /// <summary>
        /// パーソナル フォルダへのパスを取得
        /// </summary>
        /// <returns></returns>
        public static string GetPersonalDirectory() {
            // SpecialFolder.Personal is the current user's Documents folder.
            return Environment.GetFolderPath(
            Environment.SpecialFolder.Personal);
        }
        //==========================================================================================
        /// <summary>
        /// 現在のアセンブリ（アプリケーション）があるフォルダへのパスを返す
        /// </summary>
        /// <returns></returns>
        public static string GetAppDirectory() {
            // The folder is computed on the first call only; later calls go straight to the
            // return.
            if (path == null) {
                path = Assembly.GetExecutingAssembly().GetName().CodeBase;

                // FILE://とLocalか
                if (URL_PATH_HEADER == path.Substring(0, URL_PATH_HEADER.Length)) {
                    path = path.Substring(URL_PATH_HEADER.Length + 1, path.Length - URL_PATH_HEADER.Length - 1);
                }
                
                // GetDirectoryName drops the file name and, on Windows, turns the forward slashes
                // into backslashes, giving "C:\Apps\Tool".
                path = System.IO.Path.GetDirectoryName(path);
            }
            return path;
        }
        //==================================================
        // 「http」を開くことのできる規定のブラウザのパスを取得
        public static string GetDefaultBrowserExePath() {
            // Reads HKEY_CLASSES_ROOT\http\shell\open\command; the result is "" whenever no
            // executable path can be taken from it.
            return _GetDefaultExePath(@"http\shell\open\command");
        }
        //==================================================
        // キーパスを指定し、規定のアプリのパスを取得
        private static string _GetDefaultExePath(string keyPath) {
            // This local hides the static path field of the same name, so the registry lookup
            // never touches GetAppDirectory's cache; "" is returned from every step that fails.
            string path = "";
            RegistryKey regkey =	//拡張子に関連付けられた値「httpファイル」等の値の取得
                Registry.ClassesRoot.OpenSubKey(keyPath);
            if (regkey != null) {
                // GetValue("") reads the key's default (unnamed) value, which holds a command line
                // such as "C:\Apps\web.exe" -url "%1", quotes included.
                string value = (string)regkey.GetValue("");
                if (value == null) {
                    // Each early return closes the key first.
                    regkey.Close();
                    return path;
                }

                // Trimming stops a leading blank from hiding the opening quote; a value made only
                // of whitespace counts as missing.
                value = value.Trim();
                if (value.Length == 0) {
                    regkey.Close();
                    return path;
                }

                // A quoted command line yields the text between the first pair of quotes, so
                // spaces inside the program path are kept: the example gives C:\Apps\web.exe. With
                // no closing quote, path stays "".
                if (value[0] == '"') {
                    int end = value.IndexOf('"', 1);
                    if (end != -1) {
                        path = value.Substring(1, end - 1);
                    }
                }
                else {
                    // An unquoted command line is cut at its first space, so C:\Apps\web.exe %1
                    // gives C:\Apps\web.exe; with no space the whole value is the path.
                    int end = value.IndexOf(' ');
                    if (end != -1) {
                        path = value.Substring(0, end);
                    }
                    else {
                        path = value;
                    }
                }
                // The key is closed here on every path that got past the empty-value checks.
                regkey.Close();
            }

            return path;
        }
        //==================================================
        public enum Platform {
            PocketPC = 0,
            WindowsCE = 1,
            Smartphone = 2,
            Win32NT = 3,
            Win32S = 4,
            Win32Windows = 5,
            Unknown = 6
        }
        //-----------------------------------------------------------
        // WinCE機種チェック
        static Platform CheckWinCEPlatform() {
            // WindowsCE is the fallback whenever the reported text is neither of the two matched
            // strings, including when it is empty.
            Platform platform = Platform.WindowsCE;
            // The full capacity, 200, is passed as the size the call may fill, and the text it
            // writes is read back with ToString.
            StringBuilder sb = new StringBuilder(200);
            // SPI_GETPLATFORMTYPE
            Wrapper.SystemParametersInfo(257, (uint)sb.Capacity, sb, 0);
            string s = sb.ToString();
            // The match is exact and case-sensitive: only "PocketPC" and "SmartPhone", the latter
            // with a capital P.
            switch (s) {
                case "PocketPC":
                    platform = Platform.PocketPC;
                    break;
                case "SmartPhone":
                    platform = Platform.Smartphone;
                    break;
            }
            return platform;
        }
        //==================================================
        /// <summary>
        /// (WinCEのみ?)
        /// </summary>
        /// <returns></returns>
        public static string GetOEMInfo() {
            // The call is given 199, one less than the 200-character capacity, as the buffer size;
            // whatever text it writes is returned, and "" if it writes nothing.
            StringBuilder sb = new StringBuilder(200);
            Wrapper.SystemParametersInfo(Wrapper.SPI_GETOEMINFO, (uint)sb.Capacity - 1, sb, 0);
            return sb.ToString();
        }

    }
}
