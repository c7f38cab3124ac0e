/*
 * Declares a card device contract: Init takes a port, baud rate and device password, and the other
 * members read or write a card's id, password and decimal amount.
 */
namespace SOLRANIX.ZM.Device
{
    public interface IReadWriter
    {
        void BlankOut(string cardId);

        decimal GetCardAmt();

        string GetCardId(out string aError);

        string GetCardPass();

        void Init(string port, int baudrate, string devRwPass);

        void MakCard(string cardId);

        void SetCardAmt(string cardId, decimal amount);

        void SetCardId(string cardId);

        void SetCardPass(string cardId, string password);
    }
}
