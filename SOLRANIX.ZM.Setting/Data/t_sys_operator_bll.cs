/*
 * Gives t_sys_operator_bll a t_sys_operator_dal field and a static name, both null until assigned.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_sys_operator_bll
    {
        public static readonly string CLASS_NAME;
        private t_sys_operator_dal m_dal;
    }
}
