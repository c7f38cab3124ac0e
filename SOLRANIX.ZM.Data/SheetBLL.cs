/*
 * Builds a sheet number from a sheet id and branch number; GenSheetNo returns null for any input.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class SheetBLL
    {
        public readonly string CLASS_NAME;

        
        public string GenSheetNo(string aSheetId,string aBranchNo)
        {
            
            return null;
        }

    }
}
