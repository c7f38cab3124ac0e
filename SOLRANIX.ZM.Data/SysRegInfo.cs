/*
 * Holds one flow_id, var_id and var_value triple as unchecked properties, and Clone gives a
 * shallow copy whose fields can be reassigned without touching the source. flow_id defaults to 0
 * and both strings to null until set.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class SysRegInfo : ICloneable
    {

        #region ICloneable 成员

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model

        private int _flow_id;
        private string _var_id;
        private string _var_value;
        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string var_id
        {
            set { _var_id = value; }
            get { return _var_id; }
        }
        public string var_value
        {
            set { _var_value = value; }
            get { return _var_value; }
        }
        #endregion Model

    }
}
