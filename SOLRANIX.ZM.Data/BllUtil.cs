/*
 * Shared data-layer helpers: one shows an error dialog titled with the class and method, and the
 * other builds a model of any type by copying a row's columns into properties of the same name.
 */
using System;
using System.Data;
using System.Reflection;
using SOLRANIX.ZM.Common;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Data
{
    public class BllUtil
    {
        public static void ShowError(string aClassName, string aMethodName,string aContent)
        {
            string tTitle;
            // For example, "SheetBLL" and "GenSheetNo" give the title "[SheetBLL.GenSheetNo]".
            tTitle = "[" + aClassName + "." + aMethodName + "]";

            MessageBox.Show(aContent,tTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

        }

        /// <summary>
        /// 从DataRow中取得模型实例：与列同名的属性赋值，空值不赋
        /// </summary>
        public static T GetModelFromDataRow<T>(DataRow aDR) where T : new()
        {
            T rModel = new T();
            foreach (DataColumn tCol in aDR.Table.Columns)
            {
                PropertyInfo p = typeof(T).GetProperty(tCol.ColumnName);
                object tValue = aDR[tCol];
                // Columns without a matching writable property are skipped, and so are DBNull
                // cells, so those properties keep their default values.
                if (p == null || !p.CanWrite || tValue == DBNull.Value)
                {
                    continue;
                }
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // Only these five types, or their nullable forms unwrapped on the line above, are
                // set; a property of any other type keeps its default.
                if (t == typeof(string) || t == typeof(decimal) || t == typeof(int) || t == typeof(DateTime) || t == typeof(bool))
                {
                    // With InvariantCulture the text "12.5" converts to 12.5m whatever the machine
                    // locale. A value that can't convert, such as "abc" for an int, throws.
                    p.SetValue(rModel, Convert.ChangeType(tValue, t, System.Globalization.CultureInfo.InvariantCulture), null);
                }
            }
            return rModel;
        }
    }
}
