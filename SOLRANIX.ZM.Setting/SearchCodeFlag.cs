/*
 * Two fixed codes, 38 and 39; default(SearchCodeFlag) is 0, which matches no member.
 */
namespace SOLRANIX.ZM.Setting
{
    public enum SearchCodeFlag
    {
        BranchSysParam = 38,
        PosSysParam = 39,
    }
}
