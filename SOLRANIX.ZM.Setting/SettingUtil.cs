/*
 * Offers shared helpers for the setting module as a partial static class; GetItemWhereModel builds
 * an item query model whose only assigned property, EnableModeValue, comes from
 * GetItemEnableStatus.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.State;
using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块公用方法
    /// </summary>
    public static partial class SettingUtil
    {
        /// <summary>
        /// BCD码数据按位转换
        /// </summary>
        private static void DecodeBcdData(byte[] data)
        {
            int vOut = 0;
            for (int i = 0; i < data.Length; i += 2)
            {
                vOut = 5 * Int32.Parse("" + Math.Abs(data[i]).ToString() + "" + Math.Abs(data[i + 1]).ToString());
                data[i] = (byte)(vOut / 10);
                data[i + 1] = (byte)(vOut % 10);
            }
        }

        public static SOLRANIX.ZM.Setting.Data.ItemInfoSelectModel GetItemWhereModel()
        {
            // A new model is built on every call, so callers can change it without affecting one
            // another.
            SOLRANIX.ZM.Setting.Data.ItemInfoSelectModel model = new SOLRANIX.ZM.Setting.Data.ItemInfoSelectModel();
            model.EnableModeValue = GetItemEnableStatus();
            return model;
        }
    }
}
