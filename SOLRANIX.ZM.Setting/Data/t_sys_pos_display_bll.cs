/*
 * Gives t_sys_pos_display_bll a t_sys_pos_display_dal field and a static name, both null until
 * assigned.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_sys_pos_display_bll
    {
        public static readonly string CLASS_NAME;
        private t_sys_pos_display_dal m_dal;
    }
}
