/*
 * Pairs an ID string with a display string. The constructor fills both, the properties can change
 * either later, and ToString returns only the display string.
 */
namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 类 ListItem 实体类，对应数据库中相应的数据表.
	/// </summary>
	public class ListItem
	{
        private string id;
        private string name;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sid">列表的ID值</param>
        /// <param name="sname">列表的显示值</param>
		public ListItem(string sid,string sname)
		{
            // Both values are stored as given, with no null or empty check.
            this.id = sid;
            this.name = sname;
		}

		#region 重载ToString 方法
		/// <summary>
		/// 重载ToString 方法
		/// </summary>
		public override string ToString()
		{
            // Returns null when the name was never given a value.
            return this.name; 
		}
		#endregion
		
		#region 数据属性
		/// <summary>
		/// 列表的ID值
		/// </summary>
		public string ID
		{
			get { return this.id; }
			set { this.id = value; }
		}
		/// <summary>
		/// 列表的显示值
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		#endregion
	}
}
