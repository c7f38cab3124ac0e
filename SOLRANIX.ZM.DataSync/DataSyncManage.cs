/*
 * Starts sync runs between the terminal's local databases and head office. The static entry points
 * build a settings model, and DoEvent then either uploads without a window or opens a sync form.
 * The form gets the upload list and, unless the type is NONE, the list of download tables. The
 * windowless path downloads each listed table that CheckDownLoad approves, then uploads the sales
 * tables, logging errors per table instead of stopping. Nothing runs when the server is
 * unreachable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.DataSync
{
    /// <summary>
    /// Drives one sync run: builds the download and upload lists and processes them for the
    /// terminal.
    /// </summary>
    public class DataSyncManage
    {
        /// <summary>
        /// Class name kept for log messages.
        /// </summary>
        public readonly string CLASS_NAME;

        /// <summary>
        /// This model holds the connection strings, download type and upload-only flag read by
        /// DoEvent and the list builders.
        /// </summary>
        private DataSyncModel dataSyncModel;


        /// <summary>
        /// The model carries the connection strings and terminal identity used for the whole run.
        /// </summary>
        public DataSyncManage(DataSyncModel aSyncModel)
        {
            CLASS_NAME = "DataSyncManage";
            dataSyncModel = aSyncModel;
        }

        /// <summary>
        /// 启动时的同步：从总部下载商品库（aFull 为全量，否则按断点增量）并上传，显示同步窗体
        /// </summary>
        public static bool SyncAll(bool aFull)
        {
            // aFull gives a full reload of every table; otherwise tables with a break column
            // download incrementally. The form is shown because OnlyUpload is false.
            return new DataSyncManage(CreateModel(aFull ? DataDownloadType.All : DataDownloadType.Inc, false)).DoEvent();
        }

        /// <summary>
        /// 每笔销售后上传未上传的流水（不显示窗体）
        /// </summary>
        public static bool UploadAll()
        {
            // OnlyUpload makes DoEvent take the windowless path, and type NONE leaves the download
            // list empty.
            return new DataSyncManage(CreateModel(DataDownloadType.NONE, true)).DoEvent();
        }

        /// <summary>
        /// 以当前本地库建立同步设置
        /// </summary>
        private static DataSyncModel CreateModel(DataDownloadType aType, bool aOnlyUpload)
        {
            // Only the connection strings, type and flag are set, so PosId stays null and each
            // download parameter gets that null.
            DataSyncModel rModel = new DataSyncModel();
            rModel.ItemConnectStr = DBManage.GetLocalItemHelperStr();
            rModel.SaleConnectStr = DBManage.GetLocalSaleHelperStr();
            rModel.Type = aType;
            rModel.OnlyUpload = aOnlyUpload;
            return rModel;
        }

        /// <summary>
        /// Decides whether a given table should be downloaded on this run.
        /// </summary>
        private bool CheckDownLoad(DataDownloadParm aTransParm)
        {
            long tChangeRowCount;
            // CheckIncUpdate stores Result on the parameter, which the return expression below
            // reads. The table is downloaded when head office has changed rows, when no local
            // change point exists, or when it has no break column. For example, a local value of
            // 1000 with no rows above it is skipped.
            if (!new DataDownloadBLL(dataSyncModel.ItemConnectStr).CheckIncUpdate(aTransParm, out tChangeRowCount))
            {
                // On failure CheckIncUpdate has already logged the error, and the table is left as
                // it is.
                return false;
            }
            // 全量下载时总部没有行也要清空本地表；增量时只在有变化时下载
            return tChangeRowCount > 0 || aTransParm.Result.LocalBreakFlowNo < 0 || string.IsNullOrEmpty(aTransParm.BreakColName);
        }

        /// <summary>
        /// Public entry that starts the run; the boolean reports whether it finished.
        /// </summary>
        public bool DoEvent()
        {
            if (!DBManage.IsConnectServer)
            {
                // Returning false here lets callers tell that no sync took place.
                LhLog.Info(LogType.CommonLog, CLASS_NAME, "HQ not reachable, sync skipped");
                return false;
            }
            if (dataSyncModel.OnlyUpload)
            {
                // This path always returns true, because the method below only logs its errors.
                DoEvent(dataSyncModel);
                return true;
            }
            // Type NONE still opens the form, but only for uploads.
            List<DataDownloadParm> tDownloadList = dataSyncModel.Type == DataDownloadType.NONE ? new List<DataDownloadParm>() : GetDownLoadList();
            // The using block disposes the form once the modal dialog closes.
            using (FormDataSync tForm = new FormDataSync(dataSyncModel.ItemConnectStr, dataSyncModel.SaleConnectStr,
                dataSyncModel.Type, GetUploadList(), tDownloadList, dataSyncModel))
            {
                tForm.ShowDialog();
                // The run counts as finished only when the form closes with OK.
                return tForm.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// 不显示界面执行一次同步（下载后上传），出错只记日志
        /// </summary>
        private void DoEvent(DataSyncModel aSyncModel)
        {
            // Downloads run only when the model is not upload-only and a download type is set;
            // uploads below always run.
            if (!aSyncModel.OnlyUpload && aSyncModel.Type != DataDownloadType.NONE)
            {
                // One instance serves every table; each Initial call resets its breakpoint table
                // field.
                DataDownloadBLL tDownloadBLL = new DataDownloadBLL(aSyncModel.ItemConnectStr);
                foreach (DataDownloadParm tParm in GetDownLoadList())
                {
                    // The try sits inside the loop, so one failing table is logged and the rest
                    // still run.
                    try
                    {
                        if (CheckDownLoad(tParm))
                        {
                            tDownloadBLL.UpdateSqlite(tParm);
                        }
                    }
                    catch (Exception ex)
                    {
                        LhLog.Error(LogType.CommonLog, CLASS_NAME, "download " + tParm.TableName, ex);
                    }
                }
            }
            // Uploads read from the sale database, not the item database used for downloads.
            DataUploadBLL tUploadBLL = new DataUploadBLL(aSyncModel.SaleConnectStr);
            foreach (DataUploadParm tParm in GetUploadList())
            {
                try
                {
                    // Each upload is logged separately on failure, so one table failing does not
                    // stop the remaining uploads.
                    tUploadBLL.UploadData(tParm);
                }
                catch (Exception ex)
                {
                    LhLog.Error(LogType.CommonLog, CLASS_NAME, "upload " + tParm.TableName, ex);
                }
            }
        }

        /// <summary>
        /// 商品库中从总部同名表下载的表；有断点字段的表按断点增量下载
        /// </summary>
        private List<DataDownloadParm> GetDownLoadList()
        {
            // Each row gives the table name, the name shown to the user and the break column.
            // Tables with null in the third slot have no change point and are always reloaded in
            // full.
            string[,] tTables = new string[,]
            {
                { "t_branch", "机构", null },
                { "t_item", "商品", BREAK_COL_NAME },
                { "t_item_barcode", "商品条码", BREAK_COL_NAME },
                { "t_itemcls", "商品类别", null },
                { "t_item_brand", "商品品牌", null },
                { "t_Itemsize", "商品规格", null },
                { "t_itemsplu", "商品PLU", null },
                { "t_itemspl", "商品供应商", null },
                { "t_branch_price", "门店价格", BREAK_COL_NAME },
                { "t_item_price", "商品调价", BREAK_COL_NAME },
                { "t_operator", "操作员", null },
                { "saleman", "营业员", null },
                { "t_payway", "支付方式", null },
                { "t_rm_function", "功能键", null },
                { "t_plukey", "快捷键", null },
                { "lh_pay", "扫码支付", null },
                { "vipinfo", "会员", BREAK_COL_NAME },
                { "viptype", "会员类型", null },
                { "vipset", "会员设置", null },
                { "t_vip_acc_rule", "会员积分规则", null },
                { "t_plan_master", "促销方案", null },
                { "t_plan_detail", "促销方案明细", null },
                { "t_plan_branch", "促销方案门店", null },
                { "t_plan_send_barcode", "促销赠品", null },
                { "t_plan_send_barcode_qty", "促销赠品数量", null },
                { "t_order_bill_weixin", "微信订单", null },
            };
            List<DataDownloadParm> rList = new List<DataDownloadParm>();
            for (int i = 0; i < tTables.GetLength(0); i++)
            {
                DataDownloadParm tParm = new DataDownloadParm();
                tParm.TableName = tTables[i, 0];
                tParm.DispalyName = tTables[i, 1];
                tParm.BreakColName = tTables[i, 2];
                // Every table keeps its change point in the same breakpoint table, with one row
                // per table name.
                tParm.TableBreakpointName = TABLE_BREAKPOINT;
                tParm.PosId = dataSyncModel.PosId;
                // Type All sets IsAllDownload, which forces a full reload even when a change point
                // is stored.
                tParm.IsAllDownload = dataSyncModel.Type == DataDownloadType.All;
                tParm.ForceAllDownload = false;
                tParm.IsNotCtrDownload = false;
                rList.Add(tParm);
            }
            return rList;
        }

        /// <summary>
        /// 上传到总部的销售库表
        /// </summary>
        private List<DataUploadParm> GetUploadList()
        {
            // Payment rows are not listed separately; UploadSale sends them together with the
            // sales.
            List<DataUploadParm> rList = new List<DataUploadParm>();
            rList.Add(new DataUploadParm { TableName = DataUploadBLL.TABLE_SALEFLOW, DispalyName = "销售流水" });
            rList.Add(new DataUploadParm { TableName = DataUploadBLL.TABLE_CASHIER, DispalyName = "收银员支付流水" });
            rList.Add(new DataUploadParm { TableName = DataUploadBLL.TABLE_OPERLOG, DispalyName = "操作日志" });
            return rList;
        }

        /// <summary>
        /// 断点字段：总部表中随每次新增、修改增大的序号
        /// </summary>
        public const string BREAK_COL_NAME = "modify_no";

        /// <summary>
        /// 断点表（销售库）
        /// </summary>
        public const string TABLE_BREAKPOINT = "breakpoint";
    }
}
