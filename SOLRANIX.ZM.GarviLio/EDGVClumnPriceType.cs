/*
 * Selects which price kind a column shows; None, value zero, means no price.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum EDGVClumnPriceType
    {
        None,
        InPrice,
        CostPrice,
        SalePrice,
        WsPrice,
        VipPrice,
        DcPrice
    }
}
