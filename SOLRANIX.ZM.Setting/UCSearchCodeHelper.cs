/*
 * Holds four private fields, a label string, an object list, a ListSqlParams and a SearchCodeFlag,
 * with no methods to read them.
 */
namespace SOLRANIX.ZM.Setting
{
    using SOLRANIX.ZM.Setting.Data;
    using System.Collections.Generic;

    public class UCSearchCodeHelper
    {
        private string _lbText;
        private List<object> _list;
        private ListSqlParams _listParams;
        private SearchCodeFlag _searchCodeFlag;
    }
}
