/*
 * Gives t_bd_supcust_info_bll a t_bd_supcust_info_dal field and a static name, both null until
 * assigned.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_bd_supcust_info_bll
    {
        public static readonly string CLASS_NAME;
        private t_bd_supcust_info_dal m_dal;
    }
}
