/*
 * Exposes a static CLASS_NAME, which the static constructor sets to an empty string before first
 * use.
 */
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.VIP
{
  public class WxVipHelper
  {
    public static readonly string CLASS_NAME;

    public WxVipHelper()
    {
    }

    static WxVipHelper()
    {
      WxVipHelper.CLASS_NAME = string.Empty;
    }
  }
}
