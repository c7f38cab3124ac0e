/*
 * Fields that describe one sale line: item and sub-item numbers and names, salesman and sell way
 * as strings, and quantity, sale price, source price and sale money as decimals.
 */
namespace SOLRANIX.ZM.Common
{
    public interface IPrintSale
    {
        string item_name { get; set; }
        string item_no { get; set; }
        string item_subname { get; set; }
        string item_subno { get; set; }
        string sale_man { get; set; }
        decimal sale_money { get; set; }
        decimal sale_price { get; set; }
        decimal sale_qnty { get; set; }
        string sell_way { get; set; }
        decimal source_price { get; set; }
    }
}
