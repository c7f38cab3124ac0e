/*
 * Two shared editors are created once when the type is initialised, one for app.config and one for
 * ProductInfo.config, yet the App and Product properties return null instead of them. Every
 * instance method returns a fixed result: the add, delete, save and set calls report true, the key
 * reads return null, and InitXml and LoadXml do nothing. As a result, mXmlDoc, mRootNode,
 * mGroupNode and mXmlName stay null, and the static GetXmlNode returns null while SetXmlNode does
 * nothing.
 */
using System.Xml;

namespace SOLRANIX.ZM.Util
{
    public class LHXmlEditor
    {
        /// <summary>
        /// Creating this editor does not read the named file, because the constructor body is
        /// empty.
        /// </summary>
        private static readonly LHXmlEditor mApp = new LHXmlEditor("app.config");
        private XmlNode mRootNode = null;
        private XmlNode mGroupNode = null;
        private string mXmlName = null;

        private static readonly LHXmlEditor mProduct = new LHXmlEditor("ProductInfo.config");

        private XmlDocument mXmlDoc = null;

        public LHXmlEditor(string aXmlName)
        {
        }

        public bool AddGroupNode(string aGrounpKey)
        {
            return true;
        }

        //删除XML节点数据
        public bool DelAllGroupNode()
        {
            return true;
        }

        public bool DelGroupNode(string aGrounpName)
        {
            return true;
        }

        //单个节点获取
        public string GetKey(string aGrounp, string aKey)
        {
            return null;
        }

        public string GetKey(string aGrounp, string aKey, string aDefaultValue)
        {
            // aDefaultValue is never returned; the result is null.
            return null;
        }

        public static string GetXmlNode(string aPath, string aGrounp, string aKey)
        {
            return null;
        }

        public static string GetXmlNode(string aPath, string aGrounp, string aKey, string aDefaultValue)
        {
            return null;
        }

        public void InitXml()
        {
        }

        //保存XML文档
        public bool SaveConfig()
        {
            return true;
        }

        private void LoadXml(string aXmlName)
        {
        }

        //单个节点保存
        public bool SetKey(string aGrounp, string aKey, string aKeyValue)
        {
            return true;
        }

        public static void SetXmlNode(string aPath, string aGrounp, string aKey, string aKeyValue)
        {
        }

        public static LHXmlEditor App
        {
            get { return null; }
        }

        public static LHXmlEditor Product
        {
            get { return null; }
        }
    }
}
