/*
 * Gets a card identifier from the configured reader device, or, when no device is set, by asking
 * the user through swipe dialogs.
 */
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.VIP
{
  public static class VipReadCard
  {
    public static string ReadCardID(out string aError)
    {
      aError = null;
      if (VipConfig.CardReadWirter != null)
      {
        return VipConfig.CardReadWirter.GetCardId(out aError);
      }
      // The first dialog shows the description text. On any result other than OK, a second dialog
      // opens in manual mode. Only when both are dismissed does the method return null with a
      // cancellation message in aError.
      FmSwipeCard tSwipeCard = new FmSwipeCard();
      tSwipeCard.Description = "\u65E2\u652F\u6301\u901A\u5E38IC\u5361\u4E5F\u652F\u6301CPUIC\u5361.\r\n\u8BF7\u9009\u81EA\u52A8\u8BC6\u522B!";
      if (tSwipeCard.ShowDialog() != DialogResult.OK)
      {
        tSwipeCard.Dispose();
        tSwipeCard = new FmSwipeCard();
        tSwipeCard.IsManual = true;
        if (tSwipeCard.ShowDialog() != DialogResult.OK)
        {
          tSwipeCard.Dispose();
          aError = "\u8BFB\u5361\u5DF2\u53D6\u6D88";
          return null;
        }
      }
      // The text is read before the dialog is disposed. Only trailing whitespace is removed.
      string cardId = tSwipeCard.CardTextBox.Text.TrimEnd();
      tSwipeCard.Dispose();
      return cardId;
    }

    public static string ReplaceFix(string cardId)
    {
      return null;
    }
  }
}
