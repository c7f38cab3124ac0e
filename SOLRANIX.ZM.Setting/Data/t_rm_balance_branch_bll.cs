/*
 * Gives t_rm_balance_branch_bll a t_rm_balance_branch_dal field and a static name, both null until
 * assigned.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_rm_balance_branch_bll
    {
        public static readonly string CLASS_NAME;
        private t_rm_balance_branch_dal m_dal;
    }
}
