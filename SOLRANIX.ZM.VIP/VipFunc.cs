namespace SOLRANIX.ZM.VIP
{
    /// <summary>
    /// 会员功能(积分支付窗体持有的会员操作对象；目前窗体没有调用它的成员)
    /// </summary>
    public class VipFunc
    {
    }
}
