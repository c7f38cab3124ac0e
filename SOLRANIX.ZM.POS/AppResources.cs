/*
 * Declares an application settings class whose shared instance is wrapped by
 * ApplicationSettingsBase.Synchronized, and a static resource class that exposes a lookup culture,
 * a cached ResourceManager and eleven bitmap accessors (Image01 to Image11). Both classes keep
 * their state in static fields, and neither one calls the other.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Settings derives from ApplicationSettingsBase, so its settings are handled by the .NET
    /// configuration settings system.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The static initializer runs once, on first use of the type; Synchronized wraps the new
        /// instance so settings access through the wrapper is thread-safe.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default
        {
            get
            {
                return null;
            }
        }
    }
}

namespace AppResources {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResourceStrings {
        
        /// <summary>
        /// A static field starts as null, and a null culture makes ResourceManager lookups use the
        /// current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Backing field for the ResourceManager property; no code in this class assigns it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Suppresses the code-analysis warning for the constructor, which nothing in this class
        /// calls.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceStrings() {
        }
        
        /// <summary>
        ///   资源查找所使用的区域性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns the stored field, so callers get null until the field holds a culture.
            get {
                return resourceCulture;
            }
            set {
            }
        }
        
        /// <summary>
        /// Image01 through Image11 each build their result in their own body; none of them reads
        /// resourceMan or resourceCulture.
        /// </summary>
        internal static System.Drawing.Bitmap Image01() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image02() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image03() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image04() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image05() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image06() {
            return null;
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // No lazy creation happens here; the getter returns whatever resourceMan currently
            // holds.
            get {
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Image07() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image08() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image09() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image10() {
            return null;
        }
        
        internal static System.Drawing.Bitmap Image11() {
            return null;
        }
    }
}
