/*
 * Holds process-wide settings for the membership card module as static fields: a card reader, card
 * type and password strings, feature flags, numeric limits, and receipt header and footer text.
 * Nothing here loads or checks them. Other code assigns the values and reads them directly, so the
 * defaults below apply until it does.
 */
using SOLRANIX.ZM.Device;
using System.Runtime.CompilerServices;

namespace SOLRANIX.ZM.VIP
{
  public static class VipConfig
  {
    /// <summary>
    /// When this is left null, VipReadCard.ReadCardID uses the swipe dialogs instead of a reader
    /// device.
    /// </summary>
    public static IReadWriter CardReadWirter = null;

    public static string VipIcCardType = string.Empty;

    public static string M1CardPwd = string.Empty;

    public static int pos_vip_card_type;

    public static int pos_sav_card_type;

    public static bool auto_vip_pay;

    public static bool pos_perbill;

    public static bool pos_perdate_cs;

    public static bool isTotVip;

    public static bool vip_brith_awoke;

    public static bool clue_gift_change;

    public static bool pos_key_input;

    public static bool pos_key_input_sav;

    public static bool mulit_vip = false;

    public static bool vip_must;
    public static bool vip_must_first;

    public static bool pos_vip_password;
    public static bool pos_vipno_visible;

    public static bool pos_vip_sav;

    public static decimal pos_sav_min;

    public static decimal pos_perbill_value;

    public static long pos_perdate_cs_value;

    public static int vip_bthtip_days;

    public static bool stock_vip_check;

    public static bool jf_change_zero;

    public static string pos_vipcard_footer = "";

    public static string pos_vipcard_header = "";
  }
}
