/*
 * Groups eight public string fields with no logic, so even mTotalBytes and mForceUpgrade need
 * parsing before any numeric or flag use.
 */
namespace SOLRANIX.ZM.Setting
{
    public class VersionInfo
    {
        public string mDownLoadUrl;
        public string mForceUpgrade;
        public string mMD5;
        public string mPcName;
        public string mReleaseDate;
        public string mReleaseNode;
        public string mTotalBytes;
        public string mVersionNo;
    }
}
