/*
 * A user control that shows one goods line: an index, a name, three prices, a quantity and an
 * amount. Each string property stores its value and copies it to its label. The index is also put
 * on the close button's Tag, and the third price on the minus and plus buttons' Tags, so a click
 * handler can read them from its sender. Three handler properties attach Click handlers supplied
 * by the caller to the three buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio {
	public partial class LHGoodsItem : UserControl {
		private string _index;
		private string _itemName;
		private string _price1;
		private string _price2;
		private string _price3;
		private string _num;
		private string _amt;
		private EventHandler _btnSubClick;
		private EventHandler _btnAddClick;
		private EventHandler _btnCloseClick;

		[DefaultValue("")]
		public string index {
			get { return this._index; }
			// This Tag copy is what a close handler finds on its sender button.
			set { this._index = value; this.LabIndex.Text = this._index; this.BtnClose.Tag = this._index; }
		}
		[DefaultValue("")]
		public string ItemName {
			get { return this._itemName; }
			set { this._itemName = value; this.LabItemName.Text = this._itemName; }
		}
		[DefaultValue("")]
		public string Price1 {
			get { return this._price1; }
			set { this._price1 = value; this.LabPrice1.Text = this._price1; }
		}
		[DefaultValue("")]
		public string Price2 {
			get { return this._price2; }
			set { this._price2 = value; this.LabPrice2.Text = this._price2; }
		}
		[DefaultValue("")]
		public string Price3 {
			get { return this._price3; }
			set { this._price3 = value; this.LabPrice3.Text = this._price3; this.BtnSub.Tag = this._price3; this.BtnAdd.Tag = this._price3; }
		}
		[DefaultValue("")]
		public string Num {
			get { return this._num; }
			set { this._num = value; this.LabNum.Text = this._num; }
		}
		[DefaultValue("")]
		public string Amt {
			get { return this._amt; }
			set { this._amt = value; this.LabAmt.Text = this._amt; }
		}
		[DefaultValue("")]
		public EventHandler BtnCloseClick {
			get { return this._btnCloseClick; }
			// The setter replaces the handler: the earlier one is taken off the button's Click.
			set { this.BtnClose.Click -= this._btnCloseClick; this._btnCloseClick = value; this.BtnClose.Click += this._btnCloseClick; }
		}
		[DefaultValue("")]
		public EventHandler BtnSubClick {
			get { return this._btnSubClick; }
			// Removing a null handler does nothing, so the first assignment only attaches;
			// assigning null detaches the current handler.
			set { this.BtnSub.Click -= this._btnSubClick; this._btnSubClick = value; this.BtnSub.Click += this._btnSubClick; }
		}
		[DefaultValue("")]
		public EventHandler BtnAddClick {
			get { return this._btnAddClick; }
			set { this.BtnAdd.Click -= this._btnAddClick; this._btnAddClick = value; this.BtnAdd.Click += this._btnAddClick; }
		}

		/// <summary>
		/// InitializeComponent creates the labels and buttons that every setter above writes to.
		/// </summary>
		public LHGoodsItem() {
			InitializeComponent();
		}
	}
}
