/*
 * Holds two shared static boolean flags, both false until some code sets them.
 */
namespace SOLRANIX.ZM.Marketing
{
    public static class MarketingConfig
    {
        public static bool pos_cx_ma_source;
        public static bool pos_cx_ma_sepcitem;
    }
}
