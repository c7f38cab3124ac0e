/*
 * Pairs t_bd_branch_info_bll with a private t_bd_branch_info_dal field; both fields stay null
 * because nothing initializes them.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_bd_branch_info_bll
    {
        public static readonly string CLASS_NAME;
        private t_bd_branch_info_dal m_dal;
    }
}
