/*
 * Declares t_bd_branch_info_dal, the type held by t_bd_branch_info_bll, with no members.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public class t_bd_branch_info_dal
    {
    }
}
