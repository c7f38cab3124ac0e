/*
 * Declares a weighing device contract whose operations mostly return strings: SetParam, event
 * notification, Start, Stop and IsWorking, with SkinPeel and ZeroClear added.
 */
namespace SOLRANIX.ZM.Device
{
    public interface IWeighingDevice
    {
        #region 표준 인터페이스

        string SetEventNotify(EventNofity aEventNotify);
        string SetParam(string aPort, int aBaudRate, int aDataBits, string aStopByte, string aCheckByte);
        string Start();
        string Stop();
        bool IsWorking();

        #endregion

        #region 신규 구현 인터페이스

        string SkinPeel();

        string ZeroClear();

        #endregion
    }
}
