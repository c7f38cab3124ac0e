/*
 * Event data for paging a grid: the constructor stores a page index, a sort column name and a sort
 * direction in private fields.
 */
using System;

namespace SOLRANIX.ZM.GarviLio {
    public class DGVPagingEventParam:EventArgs {
        private string _direction;
        private int _pageIndex;
        private string _sortName;

        public DGVPagingEventParam(int aPageIndex, string aSortName, string aDirection) {
            this._pageIndex = aPageIndex;
            this._sortName = aSortName;
            this._direction = aDirection;
        }
    }
}
