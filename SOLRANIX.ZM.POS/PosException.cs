using System;

namespace SOLRANIX.ZM.POS
{
	/// <summary>
	/// POS异常处理类
	/// </summary>
	public static class PosException
	{		
		/// <summary>
		/// Show Exception
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		public static bool ThrowException(Exception ex)
		{
		    // Always returns true and ignores the exception it is given.
		    return true;
		}
	}
}
